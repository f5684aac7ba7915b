namespace Evvavo.Multiplayer
{
    /// <summary>
    /// A player of the session, as the lobby lists it.
    /// </summary>
    public class NetworkPlayerData
    {
        public string Nickname;
    }
}
