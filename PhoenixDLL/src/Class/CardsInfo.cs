namespace PhoenixDLL.Class
{
    /// <summary>
    /// Les fiches d'un patient (fiche médicale, biodynamique, HE, kinergétique et les quatre
    /// fiches supplémentaires), telles qu'un chercheur de patient les a lues.
    /// IsFilled indique qu'elles viennent d'un patient enregistré.
    /// </summary>
    public class CardsInfo
    {
        public string Cards { get; set; } = "";
        public string Biodynamics { get; set; } = "";
        public string HE { get; set; } = "";
        public string Kinergetique { get; set; } = "";
        public string Tab1 { get; set; } = "";
        public string Tab2 { get; set; } = "";
        public string Tab3 { get; set; } = "";
        public string Tab4 { get; set; } = "";
        public bool IsFilled { get; set; }
    }
}
