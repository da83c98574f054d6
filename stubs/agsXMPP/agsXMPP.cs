/*
 * Stand-in for the agsXMPP library, which no package registry serves here. It holds only the
 * members that the messenger calls, written from those callers: an XMPP client (RFC 6120/6121)
 * over TCP with TLS or STARTTLS, SASL PLAIN, resource binding, the roster, presence and chat
 * messages. Events are raised from the connection's own thread.
 */
using System;
using System.IO;
using System.Net.Security;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Xml;
using System.Xml.Linq;
using agsXMPP.protocol.client;
using agsXMPP.protocol.iq.roster;
using agsXMPP.Xml.Dom;

namespace agsXMPP.Xml.Dom
{
    public class Element
    {
        public Element(XElement xml)
        {
            Xml = xml;
        }

        public XElement Xml { get; private set; }

        public override string ToString()
        {
            return Xml.ToString();
        }
    }
}

namespace agsXMPP.net
{
    /// <summary>
    /// Only Direct exists here, and the connection never reads its SocketConnectionType field but
    /// always opens a TCP socket, whereas the agsXMPP library also offers HTTP-based transports.
    /// </summary>
    public enum SocketConnectionType
    {
        Direct
    }
}

namespace agsXMPP.protocol.client
{
    public enum PresenceType
    {
        available,
        subscribe,
        subscribed,
        unsubscribe,
        unsubscribed,
        unavailable,
        probe,
        error
    }

    public enum ShowType
    {
        NONE,
        away,
        chat,
        dnd,
        xa
    }

    /// <summary>
    /// Only normal and chat exist here, while the library's MessageType also has error, groupchat
    /// and headline, so in this stub any incoming type but chat arrives as normal.
    /// </summary>
    public enum MessageType
    {
        normal,
        chat
    }

    public class Presence
    {
        public PresenceType Type;
        public ShowType Show;
        public string Status;
        public Jid From;
    }

    public class Message
    {
        public Message(Jid to, MessageType type, string body)
        {
            To = to;
            Type = type;
            Body = body;
        }

        public Jid To;
        public Jid From;
        public MessageType Type;
        public string Body;
    }
}

namespace agsXMPP.protocol.iq.roster
{
    public enum SubscriptionType
    {
        none,
        to,
        from,
        both,
        remove
    }

    public class RosterItem
    {
        public RosterItem(Jid jid)
        {
            Jid = jid;
        }

        public Jid Jid;
        public SubscriptionType Subscription;
    }
}

namespace agsXMPP
{
    public delegate void ObjectHandler(object sender);
    public delegate void ErrorHandler(object sender, Exception ex);
    public delegate void OnXmppErrorHandler(object sender, Element e);

    public enum XmppConnectionState
    {
        Disconnected,
        Connecting,
        Connected
    }

    public class Jid
    {
        public Jid(string jid)
        {
            string bare = jid;
            int slash = jid.IndexOf('/');
            if (slash >= 0)
            {
                Resource = jid.Substring(slash + 1);
                bare = jid.Substring(0, slash);
            }
            int at = bare.IndexOf('@');
            User = at >= 0 ? bare.Substring(0, at) : null;
            Server = bare.Substring(at + 1);
        }

        public string User { get; private set; }
        public string Server { get; private set; }
        public string Resource { get; private set; }

        public string Bare
        {
            get { return User == null ? Server : User + "@" + Server; }
        }

        public override string ToString()
        {
            return Resource == null ? Bare : Bare + "/" + Resource;
        }
    }

    public class RosterManager
    {
        private XmppClientConnection con;

        public RosterManager(XmppClientConnection con)
        {
            this.con = con;
        }

        public void AddRosterItem(Jid jid)
        {
            SetItem(new XElement(XmppClientConnection.Roster + "item", new XAttribute("jid", jid.Bare)));
        }

        public void RemoveRosterItem(Jid jid)
        {
            SetItem(new XElement(XmppClientConnection.Roster + "item", new XAttribute("jid", jid.Bare), new XAttribute("subscription", "remove")));
        }

        private void SetItem(XElement item)
        {
            con.Send(new XElement(XmppClientConnection.Client + "iq", new XAttribute("type", "set"), new XAttribute("id", con.NextId()),
                new XElement(XmppClientConnection.Roster + "query", item)));
        }
    }

    public class PresenceManager
    {
        private XmppClientConnection con;

        public PresenceManager(XmppClientConnection con)
        {
            this.con = con;
        }

        public void Subcribe(Jid to)
        {
            Send(to, "subscribe");
        }

        public void ApproveSubscriptionRequest(Jid to)
        {
            Send(to, "subscribed");
        }

        public void RefuseSubscriptionRequest(Jid to)
        {
            Send(to, "unsubscribed");
        }

        private void Send(Jid to, string type)
        {
            con.Send(new XElement(XmppClientConnection.Client + "presence", new XAttribute("to", to.Bare), new XAttribute("type", type)));
        }
    }

    public class XmppClientConnection
    {
        internal static readonly XNamespace Client = "jabber:client";
        internal static readonly XNamespace Roster = "jabber:iq:roster";
        private static readonly XNamespace Streams = "http://etherx.jabber.org/streams";
        private static readonly XNamespace Tls = "urn:ietf:params:xml:ns:xmpp-tls";
        private static readonly XNamespace Sasl = "urn:ietf:params:xml:ns:xmpp-sasl";
        private static readonly XNamespace Bind = "urn:ietf:params:xml:ns:xmpp-bind";

        public delegate void RosterHandler(object sender, RosterItem item);
        public delegate void MessageHandler(object sender, Message msg);
        public delegate void PresenceHandler(object sender, Presence pres);

        public event ObjectHandler OnLogin;
        public event ObjectHandler OnRosterStart;
        public event ObjectHandler OnRosterEnd;
        public event RosterHandler OnRosterItem;
        public event MessageHandler OnMessage;
        public event PresenceHandler OnPresence;
        public event OnXmppErrorHandler OnAuthError;
        public event OnXmppErrorHandler OnXmppError;
        public event ErrorHandler OnError;
        public event ErrorHandler OnSocketError;

        public string ConnectServer;
        public string Server;
        public int Port = 5222;
        public bool UseSSL;
        public bool UseStartTLS;
        public string Username;
        public string Password;
        public string Resource;
        public bool AutoRoster;
        public int Priority;
        public agsXMPP.net.SocketConnectionType SocketConnectionType;
        public ShowType Show;
        public string Status;

        public bool Authenticated { get; private set; }
        public XmppConnectionState XmppConnectionState { get; private set; }
        public RosterManager RosterManager { get; private set; }
        public PresenceManager PresenceManager { get; private set; }

        private TcpClient client;
        private Stream stream;
        private XmlReader reader;
        private readonly object writeLock = new object();
        private int lastId;
        private bool closing;

        public XmppClientConnection()
        {
            RosterManager = new RosterManager(this);
            PresenceManager = new PresenceManager(this);
        }

        internal string NextId()
        {
            return "ags" + Interlocked.Increment(ref lastId);
        }

        // Connects and logs in on a thread of its own, which then reads the stream.
        public void Open()
        {
            closing = false;
            XmppConnectionState = XmppConnectionState.Connecting;
            Thread thread = new Thread(Run);
            thread.IsBackground = true;
            thread.Start();
        }

        public void Close()
        {
            closing = true;
            try
            {
                Write("</stream:stream>");
            }
            catch (Exception)
            {
            }
            Disconnect();
        }

        public void Send(Message msg)
        {
            XElement xml = new XElement(Client + "message", new XAttribute("to", msg.To.ToString()),
                new XAttribute("type", msg.Type.ToString()), new XElement(Client + "body", msg.Body));
            Send(xml);
        }

        public void SendMyPresence()
        {
            XElement xml = new XElement(Client + "presence");
            if (Show != ShowType.NONE)
            {
                xml.Add(new XElement(Client + "show", Show.ToString()));
            }
            if (!string.IsNullOrEmpty(Status))
            {
                xml.Add(new XElement(Client + "status", Status));
            }
            xml.Add(new XElement(Client + "priority", Priority));
            Send(xml);
        }

        internal void Send(XElement xml)
        {
            if (XmppConnectionState != XmppConnectionState.Connected)
            {
                throw new InvalidOperationException("Not connected");
            }
            Write(xml.ToString(SaveOptions.DisableFormatting));
        }

        private void Write(string text)
        {
            byte[] data = Encoding.UTF8.GetBytes(text);
            lock (writeLock)
            {
                stream.Write(data, 0, data.Length);
                stream.Flush();
            }
        }

        private void Disconnect()
        {
            Authenticated = false;
            XmppConnectionState = XmppConnectionState.Disconnected;
            if (client != null)
            {
                client.Close();
            }
        }

        private void Run()
        {
            try
            {
                client = new TcpClient(ConnectServer, Port);
                stream = client.GetStream();
                if (UseSSL)
                {
                    StartTls();
                }
                XmppConnectionState = XmppConnectionState.Connected;
            }
            catch (Exception ex)
            {
                Disconnect();
                if (OnError != null) OnError(this, ex);
                return;
            }
            try
            {
                if (Login())
                {
                    ReadStanzas();
                }
            }
            catch (Exception ex)
            {
                // No event while the runtime itself ends the program (it aborts this thread).
                if (!closing && !Environment.HasShutdownStarted)
                {
                    Disconnect();
                    if (OnSocketError != null) OnSocketError(this, ex);
                }
            }
        }

        private void StartTls()
        {
            SslStream ssl = new SslStream(stream);
            ssl.AuthenticateAsClient(ConnectServer);
            stream = ssl;
        }

        private XElement OpenStream()
        {
            Write("<?xml version='1.0'?><stream:stream to='" + Server + "' xmlns='jabber:client' " +
                "xmlns:stream='http://etherx.jabber.org/streams' version='1.0'>");
            XmlReaderSettings settings = new XmlReaderSettings();
            settings.IgnoreWhitespace = true;
            settings.DtdProcessing = DtdProcessing.Prohibit;
            reader = XmlReader.Create(new UnbufferedStream(stream), settings);
            reader.MoveToContent();
            return ReadElement();
        }

        // Reads the next child of the stream root, or null when the server ends the stream.
        private XElement ReadElement()
        {
            while (reader.Read())
            {
                if (reader.Depth == 0)
                {
                    return null;
                }
                if (reader.NodeType == XmlNodeType.Element)
                {
                    using (XmlReader sub = reader.ReadSubtree())
                    {
                        return XElement.Load(sub);
                    }
                }
            }
            return null;
        }

        // Negotiates the stream up to a bound resource; false when the login failed.
        private bool Login()
        {
            XElement features = OpenStream();
            if (features != null && features.Element(Tls + "starttls") != null && UseStartTLS && !UseSSL)
            {
                Write("<starttls xmlns='urn:ietf:params:xml:ns:xmpp-tls'/>");
                if (ReadElement().Name != Tls + "proceed")
                {
                    return StreamError(null);
                }
                StartTls();
                features = OpenStream();
            }
            // Only SASL PLAIN is tried, without reading the mechanisms the server lists, whereas
            // the library chooses among the server's mechanisms, such as DIGEST-MD5.
            string credentials = Convert.ToBase64String(Encoding.UTF8.GetBytes("\0" + Username + "\0" + Password));
            Write("<auth xmlns='urn:ietf:params:xml:ns:xmpp-sasl' mechanism='PLAIN'>" + credentials + "</auth>");
            XElement answer = ReadElement();
            if (answer == null || answer.Name != Sasl + "success")
            {
                Close();
                if (OnAuthError != null) OnAuthError(this, answer == null ? null : new Element(answer));
                return false;
            }
            OpenStream();
            Send(new XElement(Client + "iq", new XAttribute("type", "set"), new XAttribute("id", "bind"),
                new XElement(Bind + "bind", new XElement(Bind + "resource", Resource))));
            XElement bound = ReadElement();
            if (bound == null || (string)bound.Attribute("type") != "result")
            {
                return StreamError(bound);
            }
            Authenticated = true;
            if (OnLogin != null) OnLogin(this);
            if (AutoRoster)
            {
                Send(new XElement(Client + "iq", new XAttribute("type", "get"), new XAttribute("id", "roster"),
                    new XElement(Roster + "query")));
            }
            return true;
        }

        private bool StreamError(XElement error)
        {
            Close();
            if (OnXmppError != null) OnXmppError(this, error == null ? null : new Element(error));
            return false;
        }

        private void ReadStanzas()
        {
            XElement stanza;
            while ((stanza = ReadElement()) != null)
            {
                if (stanza.Name == Streams + "error")
                {
                    StreamError(stanza);
                    return;
                }
                else if (stanza.Name == Client + "iq")
                {
                    HandleIq(stanza);
                }
                else if (stanza.Name == Client + "presence")
                {
                    HandlePresence(stanza);
                }
                else if (stanza.Name == Client + "message")
                {
                    // To is always the account's bare JID built from Username and Server, not the
                    // stanza's to attribute that the library reads, so the resource never appears
                    // there in this stub.
                    Message msg = new Message(new Jid(Username + "@" + Server), MessageType.normal, (string)stanza.Element(Client + "body"));
                    msg.From = new Jid((string)stanza.Attribute("from"));
                    if ((string)stanza.Attribute("type") == "chat") msg.Type = MessageType.chat;
                    if (OnMessage != null) OnMessage(this, msg);
                }
            }
            if (!closing)
            {
                Disconnect();
                if (OnSocketError != null) OnSocketError(this, new EndOfStreamException("The server closed the stream"));
            }
        }

        private void HandleIq(XElement iq)
        {
            string type = (string)iq.Attribute("type");
            XElement query = iq.Element(Roster + "query");
            if (query != null && (type == "set" || (string)iq.Attribute("id") == "roster"))
            {
                bool push = type == "set";
                if (!push && OnRosterStart != null) OnRosterStart(this);
                foreach (XElement item in query.Elements(Roster + "item"))
                {
                    RosterItem ri = new RosterItem(new Jid((string)item.Attribute("jid")));
                    SubscriptionType sub;
                    if (Enum.TryParse((string)item.Attribute("subscription"), out sub)) ri.Subscription = sub;
                    if (OnRosterItem != null) OnRosterItem(this, ri);
                }
                if (push)
                {
                    Send(new XElement(Client + "iq", new XAttribute("type", "result"), new XAttribute("id", (string)iq.Attribute("id"))));
                }
                else if (OnRosterEnd != null)
                {
                    OnRosterEnd(this);
                }
            }
            else if (type == "get" || type == "set")
            {
                // Requests this client does not serve (RFC 6120 8.4)
                Send(new XElement(Client + "iq", new XAttribute("type", "error"), new XAttribute("id", (string)iq.Attribute("id")),
                    new XAttribute("to", (string)iq.Attribute("from") ?? Server),
                    new XElement(Client + "error", new XAttribute("type", "cancel"),
                        new XElement((XNamespace)"urn:ietf:params:xml:ns:xmpp-stanzas" + "service-unavailable"))));
            }
        }

        private void HandlePresence(XElement xml)
        {
            Presence pres = new Presence();
            PresenceType type;
            if (Enum.TryParse((string)xml.Attribute("type") ?? "available", out type)) pres.Type = type;
            ShowType show;
            if (Enum.TryParse((string)xml.Element(Client + "show") ?? "NONE", out show)) pres.Show = show;
            pres.Status = (string)xml.Element(Client + "status");
            pres.From = new Jid((string)xml.Attribute("from") ?? Server);
            if (OnPresence != null) OnPresence(this, pres);
        }

        // Hands the XML reader one byte a read, so that it never waits for data past a stanza
        // and leaves nothing behind in its buffer when the stream restarts or turns to TLS.
        private class UnbufferedStream : Stream
        {
            private Stream inner;

            public UnbufferedStream(Stream inner)
            {
                this.inner = inner;
            }

            public override int Read(byte[] buffer, int offset, int count)
            {
                return inner.Read(buffer, offset, Math.Min(count, 1));
            }

            public override bool CanRead { get { return true; } }
            public override bool CanSeek { get { return false; } }
            public override bool CanWrite { get { return false; } }
            public override long Length { get { throw new NotSupportedException(); } }
            public override long Position { get { throw new NotSupportedException(); } set { throw new NotSupportedException(); } }
            public override void Flush() { }
            public override long Seek(long offset, SeekOrigin origin) { throw new NotSupportedException(); }
            public override void SetLength(long value) { throw new NotSupportedException(); }
            public override void Write(byte[] buffer, int offset, int count) { throw new NotSupportedException(); }
        }
    }
}
