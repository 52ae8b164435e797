using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace CYDETOR.Controls
{
    /// <summary>
    /// Утилиты для метода Paint панелей.
    /// </summary>
    public class PanelUtils
    {
        /// <summary>
        /// The constructor is internal because every member is static.
        /// </summary>
        internal PanelUtils()
        {
        }

        /// <summary>
        /// "Заливает" панель цветовым градиентом.
        /// </summary>
        /// <param name="panel">Панель для заливки.</param>
        /// <param name="color1">Начальный цвет градиента.</param>
        /// <param name="color2">Конечный цвет градиента.</param>
        /// <param name="gradientMode">Направление градиента.</param>
        public static void FillPanelGradient(Panel panel, Color color1, Color color2, LinearGradientMode gradientMode)
        {
            // The brush spans the whole panel, so the gradient runs across its full size.
            LinearGradientBrush brush = new LinearGradientBrush(new RectangleF(0, 0, panel.Width, panel.Height), color1, color2, gradientMode);
            // Drawing goes through CreateGraphics rather than a Paint event's Graphics, so it is
            // lost when the panel is next invalidated. Callers are expected to call this from
            // their Paint handler.
            Graphics g = panel.CreateGraphics();
            g.FillRectangle(brush, new RectangleF(0, 0, panel.Width, panel.Height));
            g.Dispose();
            brush.Dispose();
        }

        /// <summary>
        /// "Заливает" панель цветовым градиентом.
        /// </summary>
        /// <param name="panel">Панель для заливки.</param>
        /// <param name="color1">Начальный цвет градиента.</param>
        /// <param name="color2">Конечный цвет градиента.</param>
        /// <param name="gradientMode">Направление градиента.</param>
        public static void FillPanelGradient(PanelControl panel, Color color1, Color color2, LinearGradientMode gradientMode)
        {
            LinearGradientBrush brush = new LinearGradientBrush(new RectangleF(0, 0, panel.Width, panel.Height), color1, color2, gradientMode);
            Graphics g = panel.CreateGraphics();
            g.FillRectangle(brush, new RectangleF(0, 0, panel.Width, panel.Height));
            g.Dispose();
            brush.Dispose();
        }

        /// <summary>
        /// Рисует "шапку" для панели.
        /// </summary>
        /// <param name="caption">Заголовок "шапки"</param>
        /// <param name="panel">Панель для рисования.</param>
        /// <param name="color1">Начальный цвет градиента.</param>
        /// <param name="color2">Конечный цвет градиента.</param>
        /// <param name="gradientMode">Направление градиента.</param>
        public static void DrawHeaderPanel(string caption, Panel panel, Color color1, Color color2, LinearGradientMode gradientMode)
        {
            // The gradient is drawn first so the caption lands on top of it.
            FillPanelGradient(panel, color1, color2, gradientMode);
            Graphics g = panel.CreateGraphics();
            Font font = new Font("Arial", 16, FontStyle.Bold);
            // The caption is not clipped or wrapped, so long text runs off the panel edge.
            g.DrawString(caption, font, Brushes.White, new Point(8, 8));
            font.Dispose();
            g.Dispose();
        }

        /// <summary>
        /// Рисует "шапку" для панели.
        /// </summary>
        /// <param name="caption">Заголовок "шапки"</param>
        /// <param name="panel">Панель для рисования.</param>
        /// <param name="color1">Начальный цвет градиента.</param>
        /// <param name="color2">Конечный цвет градиента.</param>
        /// <param name="gradientMode">Направление градиента.</param>
        public static void DrawHeaderPanel(string caption, PanelControl panel, Color color1, Color color2, LinearGradientMode gradientMode)
        {
            // The gradient is drawn first so the caption lands on top of it.
            FillPanelGradient(panel, color1, color2, gradientMode);
            Graphics g = panel.CreateGraphics();
            Font font = new Font("Arial", 16, FontStyle.Bold);
            g.DrawString(caption, font, Brushes.White, new Point(8, 8));
            font.Dispose();
            g.Dispose();
        }

        /// <summary>
        /// Рисует "шапку" для панели с подсказкой.
        /// </summary>
        /// <param name="hint">Текст подсказки.</param>
        /// <param name="panel">Панель для рисования.</param>
        /// <param name="color1">Начальный цвет градиента.</param>
        /// <param name="color2">Конечный цвет градиента.</param>
        /// <param name="gradientMode">Направление градиента.</param>
        public static void DrawHintPanel(string hint, Panel panel, Color color1, Color color2, LinearGradientMode gradientMode)
        {
            FillPanelGradient(panel, color1, color2, gradientMode);
            Graphics g = panel.CreateGraphics();
            Font font = new Font("Verdana", 8, FontStyle.Bold);
            // The fixed heading sits at y 4, and the hint text starts at y 18, just below it.
            g.DrawString("Hint", font, Brushes.GreenYellow, new Point(8, 4));
            font.Dispose();
            font = new Font("Verdana", 8);
            // The text is bounded to the panel minus an 8 pixel margin on each side, so it wraps
            // inside the panel.
            g.DrawString(hint, font, Brushes.Honeydew,
                new RectangleF(8, 18, panel.Width - 16, panel.Height - 18));
            font.Dispose();
            g.Dispose();
        }

        /// <summary>
        /// Рисует "шапку" для панели с подсказкой.
        /// </summary>
        /// <param name="hint">Текст подсказки.</param>
        /// <param name="panel">Панель для рисования.</param>
        /// <param name="color1">Начальный цвет градиента.</param>
        /// <param name="color2">Конечный цвет градиента.</param>
        /// <param name="gradientMode">Направление градиента.</param>
        public static void DrawHintPanel(string hint, PanelControl panel, Color color1, Color color2, LinearGradientMode gradientMode)
        {
            FillPanelGradient(panel, color1, color2, gradientMode);
            Graphics g = panel.CreateGraphics();
            Font font = new Font("Verdana", 8, FontStyle.Bold);
            g.DrawString("Hint", font, Brushes.GreenYellow, new Point(8, 4));
            font.Dispose();
            font = new Font("Verdana", 8);
            // The text is bounded to the panel minus an 8 pixel margin on each side, so it wraps
            // inside the panel.
            g.DrawString(hint, font, Brushes.Honeydew,
                new RectangleF(8, 18, panel.Width - 16, panel.Height - 18));
            font.Dispose();
            g.Dispose();
        }

        /// <summary>
        /// Рисует горизонтальную планку с объемными краями.
        /// Используется как разделитель.
        /// </summary>
        /// <param name="panel">Панель для рисования.</param>
        /// <param name="borderColor">Цвет краев.</param>
        /// <param name="color1">Начальный цвет градиента.</param>
        /// <param name="color2">Конечный цвет градиента.</param>
        public static void Draw3DHorizontalBar(Panel panel, Color borderColor, Color color1, Color color2)
        {
            Pen borderPen = new Pen(borderColor);
            LinearGradientBrush brush = new LinearGradientBrush(new RectangleF(0, 0, panel.Width, panel.Height),
                color1, color2, LinearGradientMode.Vertical);
            Graphics g = panel.CreateGraphics();
            // The top and bottom 1 pixel rows get the border colour, and the gradient fills the
            // rows between them.
            g.DrawLine(borderPen, 0, 0, panel.Width - 1, 0);
            g.DrawLine(borderPen, 0, panel.Height - 1, panel.Width - 1, panel.Height - 1);
            // Starting at y 1 with height Height - 2 leaves both border lines showing. For
            // example, a 10 pixel bar gets 8 gradient rows.
            g.FillRectangle(brush, new RectangleF(0, 1, panel.Width, panel.Height - 2));
            g.Dispose();
            brush.Dispose();
            borderPen.Dispose();
        }

        /// <summary>
        /// Рисует горизонтальную планку с объемными краями.
        /// Используется как разделитель.
        /// </summary>
        /// <param name="panel">Панель для рисования.</param>
        /// <param name="borderColor">Цвет краев.</param>
        /// <param name="color1">Начальный цвет градиента.</param>
        /// <param name="color2">Конечный цвет градиента.</param>
        public static void Draw3DHorizontalBar(PanelControl panel, Color borderColor, Color color1, Color color2)
        {
            Pen borderPen = new Pen(borderColor);
            LinearGradientBrush brush = new LinearGradientBrush(new RectangleF(0, 0, panel.Width, panel.Height),
                color1, color2, LinearGradientMode.Vertical);
            Graphics g = panel.CreateGraphics();
            // The top and bottom 1 pixel rows get the border colour, and the gradient fills the
            // rows between them.
            g.DrawLine(borderPen, 0, 0, panel.Width - 1, 0);
            g.DrawLine(borderPen, 0, panel.Height - 1, panel.Width - 1, panel.Height - 1);
            g.FillRectangle(brush, new RectangleF(0, 1, panel.Width, panel.Height - 2));
            g.Dispose();
            brush.Dispose();
            borderPen.Dispose();
        }

        /// <summary>
        /// Рисует вертикальную планку с объемными краями. Используется как разделитель.
        /// </summary>
        /// <param name="panel">Панель для рисования.</param>
        /// <param name="borderColor">Цвет краев.</param>
        /// <param name="color1">Начальный цвет градиента.</param>
        /// <param name="color2">Конечный цвет градиента.</param>
        public static void Draw3DVerticalBar(Panel panel, Color borderColor, Color color1, Color color2)
        {
            Pen borderPen = new Pen(borderColor);
            LinearGradientBrush brush = new LinearGradientBrush(new RectangleF(0, 0, panel.Width, panel.Height),
                color1, color2, LinearGradientMode.Horizontal);
            Graphics g = panel.CreateGraphics();
            // The left and right 1 pixel columns get the border colour, and a horizontal gradient
            // fills the columns between them.
            g.DrawLine(borderPen, 0, 0, 0, panel.Height - 1);
            g.DrawLine(borderPen, panel.Width - 1, 0, panel.Width - 1, panel.Height - 1);
            // Starting at x 1 with width Width - 2 leaves both border columns showing.
            g.FillRectangle(brush, new RectangleF(1, 0, panel.Width - 2, panel.Height));
            g.Dispose();
            brush.Dispose();
            borderPen.Dispose();
        }

        /// <summary>
        /// Рисует вертикальную планку с объемными краями. Используется как разделитель.
        /// </summary>
        /// <param name="panel">Панель для рисования.</param>
        /// <param name="borderColor">Цвет краев.</param>
        /// <param name="color1">Начальный цвет градиента.</param>
        /// <param name="color2">Конечный цвет градиента.</param>
        public static void Draw3DVerticalBar(PanelControl panel, Color borderColor, Color color1, Color color2)
        {
            Pen borderPen = new Pen(borderColor);
            LinearGradientBrush brush = new LinearGradientBrush(new RectangleF(0, 0, panel.Width, panel.Height),
                color1, color2, LinearGradientMode.Horizontal);
            Graphics g = panel.CreateGraphics();
            // The left and right 1 pixel columns get the border colour, and a horizontal gradient
            // fills the columns between them.
            g.DrawLine(borderPen, 0, 0, 0, panel.Height - 1);
            g.DrawLine(borderPen, panel.Width - 1, 0, panel.Width - 1, panel.Height - 1);
            g.FillRectangle(brush, new RectangleF(1, 0, panel.Width - 2, panel.Height));
            g.Dispose();
            brush.Dispose();
            borderPen.Dispose();
        }
    }
}
