/*
 * Tests ThreadExceptionHandlerChain against exceptions raised through
 * Application.OnThreadException. It checks that each added handler runs once per exception, in the
 * order added, and that a removed handler no longer runs. With no handlers left, the runtime's
 * default handling takes over again and writes the message to the console output.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Sage.Windows.Forms.AOF;
using Xunit;

namespace Sage.Windows.Forms.AOF.Tests
{
	public class ThreadExceptionHandlerChainTests
	{
		[Fact]
		public void EachHandlerRunsOnceInOrderAndARemovedOneNoLongerTheDefaultWhenNoneIsLeft()
		{
			List<string> log = new List<string>();
			ThreadExceptionEventHandler first = (sender, e) => log.Add("first " + e.Exception.Message);
			ThreadExceptionEventHandler second = (sender, e) => log.Add("second " + e.Exception.Message);
			ThreadExceptionHandlerChain.ThreadException += first;
			ThreadExceptionHandlerChain.ThreadException += second;
			try
			{
				// "a" reaches both handlers in order; after first is removed, "b" reaches only
				// second.
				Application.OnThreadException(new Exception("a"));
				ThreadExceptionHandlerChain.ThreadException -= first;
				Application.OnThreadException(new Exception("b"));
			}
			finally
			{
				// Removes both handlers even if the body throws, so none stays in the static chain
				// for later tests.
				ThreadExceptionHandlerChain.ThreadException -= first;
				ThreadExceptionHandlerChain.ThreadException -= second;
			}

			Assert.Equal(new[] { "first a", "second a", "second b" }, log);

			// With every handler removed, the runtime's default handling applies again: Mono writes
			// the exception out and quits the message loop, a quit that DoEvents takes here.
			StringWriter output = new StringWriter();
			TextWriter saved = Console.Out;
			// Redirects the console to capture the default handler's output, and restores it in
			// the finally block.
			Console.SetOut(output);
			try
			{
				Application.OnThreadException(new Exception("left to the default"));
				Application.DoEvents();
			}
			finally
			{
				Console.SetOut(saved);
			}
			Assert.Contains("left to the default", output.ToString());
		}
	}
}
