/*
 * Presses the More games button while standard output is captured, and expects exactly two lines:
 * a message, then a Play Store developer web address.
 */
using System;
using System.IO;
using Xunit;

public class MoregamesTests
{
    [Fact]
    public void OnPressOpensTheWebStorePageWhenTheMarketLinkThrows()
    {
        StringWriter output = new StringWriter();
        TextWriter console = Console.Out;
        Console.SetOut( output );
        try
        {
            new moregames().OnPress();
        }
        finally
        {
            // The console is restored even if OnPress throws, so that later tests still write to
            // the real output.
            Console.SetOut( console );
        }
        string[] lines = output.ToString().Split( Environment.NewLine, StringSplitOptions.RemoveEmptyEntries );
        Assert.Equal( " More games!", lines[0] );
        Assert.StartsWith( "https://play.google.com/store/apps/developer?id=", lines[1] );
        Assert.Equal( 2, lines.Length );
    }
}
