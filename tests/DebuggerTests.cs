/*
 * Runs one scenario against each log level, catching standard output and standard error in
 * StringWriters. The constructor redirects the console before each test. Dispose restores it,
 * turns every switch off and clears filters, so each test starts with all levels off and no keys.
 * Check relies on that: it adds its own keys and expects its first message to be dropped.
 */
using System;
using System.IO;
using Xunit;

public class DebuggerTests : IDisposable
{
    readonly TextWriter oldOut = Console.Out, oldError = Console.Error;
    readonly StringWriter output = new StringWriter(), errors = new StringWriter();

    public DebuggerTests()
    {
        Console.SetOut(output);
        Console.SetError(errors);
    }

    public void Dispose()
    {
        Console.SetOut(oldOut);
        Console.SetError(oldError);
        Debugger.enableLog = Debugger.enableLogWarning = Debugger.enableLogError = false;
        Debugger.filters.Clear();
    }

    // Prints only with its own switch on and its key in filters; showMember prints the serialized form.
    static void Check(Action enable, Action<object, bool> log, Action<string, object, bool> logAddKey,
        StringWriter written, StringWriter other)
    {
        Debugger.filters.Add("Default");
        Debugger.filters.Add("Net");
        log("switch off", false);
        enable();
        log("shown", false);
        logAddKey("Net", new[] { 1, 2 }, true);
        logAddKey("Audio", "key missing", false);
        Debugger.filters.Remove("Default");
        log("default missing", false);
        // Only the message logged after enabling and the Net-keyed array, printed in serialized
        // form, get through.
        Assert.Equal("shown\n解析=[1,2]\n", written.ToString());
        Assert.Empty(other.ToString());
    }

    [Fact]
    public void LogWritesToStandardOutput() =>
        Check(() => Debugger.enableLog = true, Debugger.Log, Debugger.LogAddKey, output, errors);

    [Fact]
    public void LogWarningWritesToStandardError() =>
        Check(() => Debugger.enableLogWarning = true, Debugger.LogWarning, Debugger.LogWarningAddKey, errors, output);

    [Fact]
    public void LogErrorWritesToStandardError() =>
        Check(() => Debugger.enableLogError = true, Debugger.LogError, Debugger.LogErrorAddKey, errors, output);
}
