/* user32.dll の代役 (stand-in): FormMain.this_activate が呼ぶ 3 関数だけ。
   Windows 以外では最前面のウィンドウは無く、スレッドは 0、入力の結合は常に成功する。 */
int GetWindowThreadProcessId(void *hWnd, void *processId)
{
    return 0;
}

void *GetForegroundWindow(void)
{
    return 0;
}

int AttachThreadInput(int idAttach, int idAttachTo, int fAttach)
{
    return 1;
}
