using System.IO;
using System;
using System.Net;
using System.Xml;

internal class EmptyXmlResolver : XmlResolver {
    private Stream emptyStream;
    public EmptyXmlResolver() {
        emptyStream = new MemoryStream();
    }
    public override ICredentials Credentials {
        set {
        }
    }
    public override object GetEntity(Uri A_0, string A_1, Type A_2) {
        return emptyStream;
    }
    public override Uri ResolveUri(Uri A_0, string A_1) {
        return base.ResolveUri(A_0, A_1);
    }
}
