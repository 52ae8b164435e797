// Stand-in for DevExpress ImageCollection: a component holding a list of images (Images), filled in code or from a designer ImageStream.
using System.ComponentModel;
using System.Drawing;

namespace DevExpress.Utils
{
    public class ImageCollection : Component, ISupportInitialize
    {
        private readonly Images myImages = new Images();

        public ImageCollection()
        {
        }

        public ImageCollection(IContainer container) : this()
        {
            if (container != null) container.Add(this);
        }

        public Images Images
        {
            get { return myImages; }
        }

        public Size ImageSize { get; set; } = new Size(16, 16);

        public Color TransparentColor { get; set; } = Color.Empty;

        /// <summary>The designer's packed images: setting it replaces the list with the streamer's images (none when null).</summary>
        public ImageCollectionStreamer ImageStream
        {
            get { return new ImageCollectionStreamer(myImages); }
            set
            {
                myImages.Clear();
                if (value != null)
                    foreach (Image image in value.Images) myImages.Add(image);
            }
        }

        public void AddImage(Image image)
        {
            myImages.Add(image);
        }

        public void BeginInit() { }

        public void EndInit() { }
    }
}
