/* Stand-in for the Windows host's user32.dll under Mono: only MessageBeep, which
 * Dialogs.MessageBox calls when it opens. There is no system beep here; it succeeds silently. */
int MessageBeep(unsigned int type)
{
    (void)type;
    return 1;
}
