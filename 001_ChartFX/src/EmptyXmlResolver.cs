/*
 * Returns one shared, empty in-memory stream for every external entity the XML reader asks for, so
 * referenced DTDs and entities load as nothing; credentials passed in are ignored.
 */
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
    public override object GetEntity(Uri absoluteUri, string role, Type ofObjectToReturn) {
        return emptyStream;
    }
    public override Uri ResolveUri(Uri baseUri, string relativeUri) {
        return base.ResolveUri(baseUri, relativeUri);
    }
}
