/*
 * Stand-in for the Windows user32 calls the program makes that Mono's own user32 map
 * (libMonoSupportW) lacks: FormUi.newmain's MDI border tweak (GetWindowLong, SetWindowLong,
 * SetWindowPos). X11 windows have no such styles, so each call does nothing and reports
 * nothing done. Built into out/ by Qualevel.Soft.csproj; mapped to "user32.dll" by
 * Qualevel.MyForm.dll.config.
 */
int GetWindowLong(void *hwnd, int index) { return 0; }
int SetWindowLong(void *hwnd, int index, int value) { return 0; }
int SetWindowPos(void *hwnd, void *after, int x, int y, int cx, int cy, unsigned int flags) { return 0; }
