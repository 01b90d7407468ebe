/*
 * Declares two enums with no explicit values, so their members are numbered from zero in the order
 * listed. RGBKB_CustomCode has the same members in the same order as CustomCode.
 */
namespace LightingModel
{
    public enum RGBKB_CustomCode
    {
        NA,
        Welvolin,
        CommonCustumize,
        Lormemex,
        WelvolinComl,
        Briratix,
        DaldeRen,
        ZenviLor,
        Master,
        BRATEVEL,
        PRIVARIO,
        SOLRELOR,
        DNS,
        Rentedor,
        PRIDEFEN,
        solsanor,
        Intel,
    }


    /// <summary>
    /// Members run from 0 to 6 in order, so reordering them changes the number each name converts
    /// to.
    /// </summary>
    public enum RGBKB_Type
    {
        Normal,
        SingleZone,
        FourZone,
        MEZone_1st,
        MEZone_2nd_101,
        MEZone_2nd_102,
        MEZone_2nd_Intel,
    }
}
