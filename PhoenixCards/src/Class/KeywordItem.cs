using System;

namespace PhoenixCards.Class
{
    /// <summary>
    /// Une famille de mots-clés de la coloration: le nom de sa couleur et ses mots-clés séparés par
    /// des espaces.
    /// </summary>
    public class KeywordItem
    {
        private string m_Color;
        private string m_Keywords;

        public string Color
        {
            get { return m_Color; }
            set { m_Color = value; }
        }

        public string Keywords
        {
            get { return m_Keywords; }
            set { m_Keywords = value; }
        }
    }
}
