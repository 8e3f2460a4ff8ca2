/*
 * The outgoing mail settings the alert e-mails are sent with. Two configurations are equal when
 * every setting is equal, which the e-mail dialog relies on to tell whether anything changed.
 */
using System;

namespace Melretro.PointCheckCore
{
    public enum SmtpAuthProtocol
    {
        None = 0,
        Login
    }

    public class SmtpConfiguration
    {
        public string Server = "";
        public int Port = 25;
        public SmtpAuthProtocol Authentication = SmtpAuthProtocol.None;
        public string Username = "";
        public string Password = "";
        public bool UseSsl;
        public string SenderAddress = "";

        public SmtpConfiguration Clone()
        {
            return (SmtpConfiguration)MemberwiseClone();
        }

        public override bool Equals(object obj)
        {
            SmtpConfiguration other = obj as SmtpConfiguration;
            return other != null
                && Server == other.Server
                && Port == other.Port
                && Authentication == other.Authentication
                && Username == other.Username
                && Password == other.Password
                && UseSsl == other.UseSsl
                && SenderAddress == other.SenderAddress;
        }

        public override int GetHashCode()
        {
            return (Server ?? "").GetHashCode() ^ Port;
        }
    }
}
