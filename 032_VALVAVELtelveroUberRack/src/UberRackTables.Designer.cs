namespace VALVAVEL.telvero.UberRack {
    
    
    public partial class UberRackTables
    {
        public UberRackTables()
        {
        }
    }
}
