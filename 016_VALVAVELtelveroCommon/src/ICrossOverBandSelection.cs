namespace VALVAVEL.telvero.Common
{
    /// <summary>An object whose editor opens on a chosen crossover band.</summary>
    public interface ICrossOverBandSelection
    {
        ushort CurrentBand { set; }
    }
}
