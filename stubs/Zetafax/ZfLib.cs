// Stand-in for the Zetafax client API (COM coclass ZfAPIClass and the objects it hands out).
// ZfAPIClass is a COM class: as under Mono no COM server can be activated, creating one fails as
// an unregistered class does (REGDB_E_CLASSNOTREG), and the callers take their no-Zetafax path.
using System.Runtime.InteropServices;

namespace ZfLib
{
    public class ZfAPIClass
    {
        public ZfAPIClass()
        {
            throw new COMException("Zetafax API class not registered", unchecked((int)0x80040154));
        }

        public void Escape(string name, int value) { }
        public UserSession Logon(string user, bool exclusive) { return null; }
    }

    public class UserSession
    {
        public string CoverSheet { get; set; }
        public string SystemArea { get; set; }
        public Server Server { get; set; }
        public NewMessage CreateNewMsg() { return new NewMessage(); }
    }

    public class NewMessage
    {
        public string Charge { get; set; }
        public bool Preview { get; set; }
        public string Letterhead { get; set; }
        public int Priority { get; set; }
        public int Quality { get; set; }
        public string From { get; set; }
    }

    public class Server
    {
        public ServerInfo GetServerInfo() { return null; }
    }

    public class ServerInfo
    {
        public Coversheets Coversheets { get; set; }
        public Letterheads Letterheads { get; set; }
    }

    public class NamedItem
    {
        public string Name { get; set; }
    }

    public class Coversheets : System.Collections.Generic.List<NamedItem> { }
    public class Letterheads : System.Collections.Generic.List<NamedItem> { }
}
