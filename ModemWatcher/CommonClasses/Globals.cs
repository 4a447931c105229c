/*
 * Holds shared names and a Program Files (x86) path built from b.ac results.
 */
using System;

namespace ModemWatcher.CommonClasses
{
    public static class Globals
    {
        public static string ParentName = b.ac(-853614030);
        public static string ProductName = b.ac(-853614045);
        /// <summary>
        /// Declared after ParentName and ProductName, so their initializers run first.
        /// </summary>
        public static string AppPath = Environment.GetFolderPath(Environment.SpecialFolder.ProgramFilesX86) + b.ac(-853614068) + ParentName + b.ac(-853614068) + ProductName + b.ac(-853614068);
    }
}
