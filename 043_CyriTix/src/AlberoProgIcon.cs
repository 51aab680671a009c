namespace CyriTix
{
    /// <summary>The program icon of the DSi (Albero) product panels: a CrownProgIcon with the same lock styles.</summary>
    public class AlberoProgIcon : CrownProgIcon
    {
    }
}
