/*
 * Stand-in for MimeraHelperApi64.dll, the vendor helper library from which DeviceControlCenter's
 * PowerSettingsManager opens the system's power options dialog. That dialog is the host's own window and
 * there is none here: the stand-in counts the times it is asked to open it and reports it opened.
 * BOOLs are ints.
 */
static int dialogs_opened;

int PopupPowerOptionsDialog(void)
{
    dialogs_opened++;
    return 1;
}
