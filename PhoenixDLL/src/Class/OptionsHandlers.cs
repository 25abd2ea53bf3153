using System;

namespace PhoenixDLL.Class
{
    /// <summary>
    /// Raised by Options when an option shown to the user changes.
    /// </summary>
    public delegate void OnOptionChangedHandler(object sender, EventArgs e);

    /// <summary>
    /// Raised by Options when a change (the database path) needs the program to restart.
    /// </summary>
    public delegate void OnRestartNeededHandler(object sender, EventArgs e);
}
