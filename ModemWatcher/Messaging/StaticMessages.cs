/*
 * Holds one shared Messages and one shared Busy helper for the whole process, typed to
 * FormMessageBox and FormBusy.
 */
using FenriVo.Messaging;
using System.Runtime.Versioning;

namespace ModemWatcher.Messaging
{
	public static class StaticMessages
	{
		public static Messages<FormMessageBox> Messages = new Messages<FormMessageBox>();

		public static Busy<FormBusy> Busy = new Busy<FormBusy>();
	}
}
