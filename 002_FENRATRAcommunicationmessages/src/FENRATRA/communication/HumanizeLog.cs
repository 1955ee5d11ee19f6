/*
 * Turns a raw instrument message into one readable log line: a direction tag, a local timestamp
 * with milliseconds, then the text with control characters shown as bracketed names, ending with
 * CRLF.
 */
using System;
using FENRATRA.communication.engine;

namespace FENRATRA.communication
{
	public static class HumanizeLog
	{
		public static string Humanize(string message, LabExecutor.CommDirection direction)
		{
			string text = "";
			switch (direction)
			{
				case LabExecutor.CommDirection.In:
					text = ">IN >";
					break;
				case LabExecutor.CommDirection.Out:
					text = "<OUT<";
					break;
				case LabExecutor.CommDirection.Info:
					text = "INFO ";
					break;
			}
			// CRLF is replaced before a lone CR, so the pair becomes [CR][LF]. A bare LF is left
			// as it is, and a direction outside the three cases leaves the tag empty.
			return $"{text} {DateTime.Now:MM/dd HH:mm:ss.fff}: {message.Replace('\u0005'.ToString(), "[ENQ]").Replace('\u0004'.ToString(), "[EOT]").Replace('\u0006'.ToString(), "[ACK]").Replace('\u0004'.ToString(), "[EOT]").Replace('\u0002'.ToString(), "[STX]").Replace('\u0003'.ToString(), "[ETX]").Replace('\u0015'.ToString(), "[NAK]").Replace('\u000B'.ToString(), "[VT]").Replace('\u001C'.ToString(), "[FS]").Replace("\r\n", "[CR][LF]").Replace("\r", "[CR]")}\r\n";
		}
	}
}
