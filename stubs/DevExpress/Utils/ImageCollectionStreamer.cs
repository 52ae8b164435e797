// Stand-in for DevExpress ImageCollectionStreamer: the images of an ImageCollection packed for a designer resource.
using System;
using System.Collections.Generic;
using System.Drawing;

namespace DevExpress.Utils
{
    [Serializable]
    public class ImageCollectionStreamer
    {
        private readonly List<Image> myImages = new List<Image>();

        public ImageCollectionStreamer()
        {
        }

        public ImageCollectionStreamer(Images images)
        {
            if (images != null)
                foreach (Image image in images) myImages.Add(image);
        }

        public IList<Image> Images
        {
            get { return myImages; }
        }
    }
}
