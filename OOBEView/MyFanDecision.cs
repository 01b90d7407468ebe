/*
 * The fan-rule questions the welcome wizard asks. The EC reads behind them (0x782 bit 0 for the
 * new MyFan2 rule, bit 1 for the Q-key definition) are the fan page's own.
 */
using GamingCenter;

namespace OOBEView
{
    static class MyFanDecision
    {
        public static bool IsNewMyFan2Rule()
        {
            return FanManagementPage.IsNewMyFan2Rule();
        }

        public static int QkeyDefine()
        {
            return (int)FanManagementPage.GetQkeyDefine();
        }
    }
}
