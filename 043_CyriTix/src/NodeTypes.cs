namespace CyriTix
{
    /// <summary>
    /// Class ids of the products whose presets have colours. VT4880/4881/4882/4888 are the ids
    /// 051's DRADETIA nodes register, MasterDSPNode_DRADETIA_SRX the SRX/PPA node of 024 (0xE3).
    /// No id for the other products exists in the tree: their values from 0xFF00 up are
    /// placeholders that match no product.
    /// </summary>
    public enum NodeTypes : ushort
    {
        CDi3 = 0xFF00,
        CHMasterDSPNode_DCi_D = 0xFF01,
        CHMasterDSPNode_DCi_G = 0xFF02,
        CHMasterDSPNode_DCi_H = 0xFF03,
        CHMasterDSPNode_DCi_N = 0xFF04,
        CHMasterDSPNode_ES_TD308M = 0xFF05,
        CHMasterDSPNode_ITHD4 = 0xFF06,
        DCiDA = 0xFF07,
        DPDAMCIPVerticalRackNode = 0xFF08,
        DPDA_DSP = 0xFF09,
        DigitThree = 0xFF0A,
        DigitThreeCom = 0xFF0B,
        DigitThreeVt = 0xFF0C,
        DigitThreeVtx = 0xFF0D,
        IqRPU2Node = 0xFF0E,
        IqRack4 = 0xFF0F,
        IqRackPowerSupply = 0xFF10,
        MasterDSPNode_DRADETIA_PP = 0xFF11,
        MasterDSPNode_DRADETIA_SRX = 0xE3,
        MasterDSPNode_ES_TD308M = 0xFF12,
        MasterDSPNode_ITHD4 = 0xFF13,
        Rack4Node = 0xFF14,
        VT4880 = 130,
        VT4881 = 71,
        VT4882 = 36,
        VT4888 = 34,
        VT4889 = 0xFF15
    }
}
