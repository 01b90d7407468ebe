namespace ControlCenter
{
    /// <summary>
    /// String utilities of the control center. The form creates one at start-up (ems) and calls none of
    /// its members.
    /// </summary>
    public class EmString
    {
    }
}
