namespace Utils.NetworkThread
{
    /// <summary>
    /// Délégué de l'évènement levé à la réception d'un message.
    /// </summary>
    public delegate void MessageReceivedEventHandler(object sender, NetworkThreadEventArgs args);
}
