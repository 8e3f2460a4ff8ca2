/*
 * Trace listener that stamps every message with the current time and logs each assembly load and
 * assembly resolve request together with the stack trace. The log file is set only when
 * GaugeUtilities.CreateLogFile returns a file. TraceError writes an exception and at most one
 * inner exception as indented Trace output, so the text reaches every registered listener.
 */
using System;
using System.Diagnostics;
using System.IO;

internal class DebugTraceListener : DefaultTraceListener
{
	public DebugTraceListener()
	{
		FileInfo fi = GaugeUtilities.CreateLogFile("trace", false);
		if (fi != null)
			LogFileName = fi.FullName;

		// Turning off the assert UI keeps failed asserts from showing a dialog during design.
		AssertUiEnabled = false;

		IndentSize = 4;
		IndentLevel = 2;

		// These handlers stay attached to the current domain for as long as it exists; nothing
		// here removes them.
		AppDomain.CurrentDomain.AssemblyResolve += new ResolveEventHandler(TcCurrentDomainAssemblyResolve);
		AppDomain.CurrentDomain.AssemblyLoad += new AssemblyLoadEventHandler(TcCurrentDomainAssemblyLoad);

	}
	private System.Reflection.Assembly TcCurrentDomainAssemblyResolve(object Sender, ResolveEventArgs e)
	{
		Trace.WriteLine( string.Format( "AssemblyResolve: {0}", e.Name ) );
		Trace.Indent();
		Trace.Write( string.Format( "StackTrace: {0}", Environment.StackTrace ) );
		Trace.Unindent();		
		// Returning null supplies no assembly, so the handler only logs and resolution goes on
		// without it.
		return null;
	}
	private void TcCurrentDomainAssemblyLoad(object Sender, AssemblyLoadEventArgs e)
	{
		Trace.WriteLine( string.Format( "AssemblyLoad: {0}", e.LoadedAssembly ) );
		Trace.Indent();
		Trace.Write( string.Format( "StackTrace: {0}", Environment.StackTrace ) );
		Trace.Unindent();		
	}
	public override void Write(string message)
	{
		// Each Write goes through the base WriteLine, so every message, fragments included, ends
		// up on its own timestamped line.
		base.WriteLine(string.Format("[{0}] {1}", DateTime.Now, message));
	}

	private static void TraceException(Exception obj)
	{
		Trace.Write(string.Format("Message: {0} {1}", obj.Message, Environment.NewLine));
		Trace.Write(string.Format("StackTrace: {0} {1}", obj.StackTrace, Environment.NewLine));
		Trace.Write(string.Format("Source: {0} {1}", obj.Source, Environment.NewLine));
	}

	public static void TraceError(string message, Exception obj)
	{
		Trace.WriteLine(string.Format("{0}. (Exception thrown.)", message));
		Trace.Indent();
		TraceException(obj);

		// Only the immediate inner exception is written, one indent level deeper; further nested
		// exceptions are not followed.
		if (obj.InnerException != null)
		{
			Trace.Write(string.Format("Inner Exception {0}", Environment.NewLine));
			Trace.Indent();
			TraceException(obj.InnerException);
			Trace.Unindent();
		}

		Trace.Unindent();
	}
}
