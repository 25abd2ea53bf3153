using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Utils.ImageProcessing
{
    /// <summary>
    /// Redimensionnement d'images (miniatures des photos des patients).
    /// </summary>
    public static class ImageResizer
    {
        /// <summary>
        /// Retourne une copie de l'image réduite (ou agrandie) au pourcentage donné de sa taille.
        /// </summary>
        /// <param name="_Image">L'image d'origine</param>
        /// <param name="_Percent">Le pourcentage de la taille d'origine (10 = un dixième)</param>
        /// <returns>La nouvelle image, d'au moins 1x1 pixel</returns>
        public static Bitmap Resize(Bitmap _Image, int _Percent)
        {
            int width = Math.Max(1, _Image.Width * _Percent / 100);
            int height = Math.Max(1, _Image.Height * _Percent / 100);

            Bitmap result = new Bitmap(width, height);
            using (Graphics graphics = Graphics.FromImage(result))
            {
                graphics.InterpolationMode = InterpolationMode.HighQualityBicubic;
                graphics.DrawImage(_Image, 0, 0, width, height);
            }
            return result;
        }
    }
}
