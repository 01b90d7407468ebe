/*
 * Same members in the same order as RGBKB_CustomCode, so an integer cast between the two keeps the
 * member.
 */
namespace RGBKeyboardView
{
    public enum CustomCode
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
}
