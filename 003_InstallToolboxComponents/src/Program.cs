using System;
using System.Runtime.InteropServices;

namespace InstallToolboxComponents
{
    /// <summary>
    /// The IOleMessageFilter interface declares methods that enable an application 
    /// to filter Component Object Model (COM) messages.
    /// [guid("00000016-0000-0000-C000-000000000046")]
    /// </summary>
    [ComImport, Guid("00000016-0000-0000-C000-000000000046"),
    InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    interface IOleMessageFilter
    {
        // Called when an incoming COM call arrives while this thread is
        // blocked on an outgoing call
        [PreserveSig]
        int HandleInComingCall(
            int dwCallType, // Call type - enumeration does exist, but it's in WinError.h
            IntPtr hTaskCaller, // Caller task handle
            int dwTickCount, // Tick count - litte use for me
            IntPtr lpInterfaceInfo // Pointer to the interface and method being called
            );

        // Called when an outgoing call was rejected or the server is busy
        [PreserveSig]
        int RetryRejectedCall(
            IntPtr hTaskCallee, // Callee task handle
            int dwTickCount, // Tick count - litte use for me
            int dwRejectType // Reject type (retry later or rejected)
            );

        // Called when a window message arrives while waiting for a call to return
        [PreserveSig]
        int MessagePending(
            IntPtr hTaskCallee, // Callee task handle
            int dwTickCount, // Tick count - litte use for me
            int dwPendingType
            );
    }

    internal class Program : IOleMessageFilter
    {
        [DllImport("Ole32.dll")]
        private static extern int CoRegisterMessageFilter(IOleMessageFilter newFilter,
            out IOleMessageFilter oldFilter);
        /// <summary>
        /// Message filters apply only to single-threaded apartments, so Main must stay STA for the
        /// retry handling in RetryRejectedCall to take effect.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Program md = new Program();
            // The filter is registered before any automation object is created, so every later DTE
            // call made while the IDE is busy goes through RetryRejectedCall instead of failing at
            // once.
            md.Register();
            // With no arguments only the usage text is printed, and the filter is still revoked
            // below.
            if (args.GetLength(0) < 1)
            {
                Console.WriteLine(@"Use : -I <Tab Name> <Full Assembly File Path [OR] Assembly-qualified reference>");
            }
            else if (args[0].Equals("-I", StringComparison.CurrentCultureIgnoreCase))
            {
                md.InstallControl(args);
            }
            else if (args[0].Equals("-IC", StringComparison.CurrentCultureIgnoreCase))
            {
                md.InstallControl(args);
            }
            else if (args[0].Equals("-C", StringComparison.CurrentCultureIgnoreCase))
            {
                md.CleanUpTabs(args);
            }
            else if (args[0].Equals("-U", StringComparison.CurrentCultureIgnoreCase))
            {
                if (args.GetLength(0) != 2)
                {
                    Console.WriteLine(@"Use : -U <Tab Name>");
                }
                else
                {
                    md.UninstallControl(args[1]);
                }
            }
            else
            {
                Console.WriteLine(@"Use : -I <Tab Name> <Full Assembly File Path [OR] Assembly-qualified reference>");
            }
            // Revoking restores the default filter before the process ends; it runs on every path
            // because each command catches its own exceptions.
            md.Revoke();
            // A collection plus waiting for finalizers releases the remaining COM wrappers while
            // the process is still running.
            System.GC.Collect();
            System.GC.WaitForPendingFinalizers();
        }

        private void InstallControl(string[] args)
        {
            try
            {

                Type DTEType = Type.GetTypeFromProgID("VisualStudio.DTE.8.0");
                EnvDTE.DTE DTE = (EnvDTE.DTE)Activator.CreateInstance(DTEType, true);
                try
                {
                    // GetTempFileName creates a unique file; only its base name is kept and used
                    // as the folder name for the temporary project, and the file is deleted.
                    string strTempFile = System.IO.Path.GetTempFileName();
                    string strFileName = System.IO.Path.
                        GetFileNameWithoutExtension(strTempFile);
                    System.IO.File.Delete(strTempFile);

                    // the default path. For a website it's not created yet
                    string sDir = System.IO.Path.GetTempPath();
                    string sPath = string.Format(@"{0}{1}", sDir, strFileName);

                    // A project is added so the designer toolbox is available when tabs and items
                    // are added.
                    EnvDTE80.Solution2 sln = DTE.Solution as EnvDTE80.Solution2;
                    // hopefully only one of these executes (no logic to determine project language type)
                    Console.WriteLine("Try C#");
                    string projTemplateCS;
                    string projTemplateVB;
                    string projTemplateJS;

                    try
                    {
                        projTemplateCS = sln.GetProjectTemplate("WindowsApplication.zip", "CSharp");
                        // Passing false adds the project to the currently open solution rather
                        // than creating a new exclusive one. A failure here falls through to the
                        // next language's template.
                        sln.AddFromTemplate(projTemplateCS, sPath, "__TMP_dummyproj_TMP_T_M_P__", false);
                    }
                    catch (Exception)
                    {
                        try
                        {
                            Console.WriteLine("Try VB");
                            projTemplateVB = sln.GetProjectTemplate("WindowsApplication.zip", "VisualBasic");
                            sln.AddFromTemplate(projTemplateVB, sPath, "__TMP_dummyproj_TMP_T_M_P__", false);
                        }
                        catch (Exception)
                        {
                            Console.WriteLine("Try J#");
                            projTemplateJS = sln.GetProjectTemplate("WindowsApplication.zip", "JSharp");
                            sln.AddFromTemplate(projTemplateJS, sPath, "__TMP_dummyproj_TMP_T_M_P__", false);
                        }
                    }

                    // Open the Toolbox Window
                    EnvDTE.Window w = (EnvDTE.Window)DTE.Windows.Item("{B1E99781-AB81-11D0-B683-00AA00A3EE26}");
                    EnvDTE.ToolBox tb = (EnvDTE.ToolBox)w.Object;

                    // Arguments after the switch are read as pairs of tab name and assembly, so
                    // "-I Tab1 a.dll Tab2 b.dll" installs into two tabs. An odd count makes args[i
                    // + 1] throw, and that error is printed by the catch below.
                    for (int i = 1; i < args.GetLength(0); i += 2)
                    {
                        EnvDTE.ToolBoxTab tab = null;

                        string tabName = args[i];
                        string assemblyName = args[i + 1];

                        // Check whether the tab already exists.
                        foreach (EnvDTE.ToolBoxTab t in tb.ToolBoxTabs)
                        {
                            // Tab names are matched ignoring case, so an existing tab is reused
                            // rather than added a second time.
                            if (t.Name.Equals(tabName, StringComparison.CurrentCultureIgnoreCase))
                            {
                                tab = t;
                                break;
                            }
                        }

                        // If the tab does not exist then create it.
                        if (tab == null)
                        {
                            tab = tb.ToolBoxTabs.Add(tabName);
                        }

                        // Activate the tab.	
                        tab.Activate();
                        //install the component.Component is the full path and filename of the assembly to be installed as a tool.
                        //vsToolBoxItemFormat.vsToolBoxItemFormatDotNETComponent) installs the component in the toolbox as a .Net Assembly.
                        tab.ToolBoxItems.Add("MyUserControl1", assemblyName, EnvDTE.vsToolBoxItemFormat.vsToolBoxItemFormatDotNETComponent);
                    }

                    // Final cleanup: close the temporary solution
                    DTE.Solution.Close(false);
                    Console.WriteLine("Component(s) Installed.");
                }
                catch (Exception e)
                {
                    // After any failure the DTE object is released and the remaining pairs are
                    // skipped.
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(DTE);

                    Console.WriteLine(e.Message.ToString());
                }
            }
            catch (Exception e)
            {

                Console.WriteLine(e.Message.ToString());
            }
        }

        private void CleanUpTabs(string[] args)
        {
            try
            {
                Type DTEType = Type.GetTypeFromProgID("VisualStudio.DTE.8.0");
                EnvDTE.DTE DTE = (EnvDTE.DTE)Activator.CreateInstance(DTEType, true);
                // Each remaining argument is one tab name. An error on one tab is printed and the
                // loop moves on to the next name.
                for (int i = 1; i < args.GetLength(0); i++)
                {
                    try
                    {
                        string TabName = args[i];
                        Console.WriteLine("Cleaning : " + TabName);
                        EnvDTE.Window w = (EnvDTE.Window)DTE.Windows.Item("{B1E99781-AB81-11D0-B683-00AA00A3EE26}");
                        EnvDTE.ToolBox tb = (EnvDTE.ToolBox)w.Object;
                        // Item throws when no tab has this name, which sends control to the catch
                        // for this name.
                        EnvDTE.ToolBoxTab tab = tb.ToolBoxTabs.Item(TabName);

                        tab.Activate();

                        // Items are indexed from 1. The outer index counts down from Count - 1 to
                        // 1. For each outer index, the inner index counts down from Count to one
                        // above it. With 3 items the pairs compared are (2,3), (1,3) and (1,2).
                        // The higher-indexed entry is the one deleted, so the first occurrence of
                        // a name is kept.
                        int i1 = tab.ToolBoxItems.Count;
                        while ((i1 -= 1) > 0)
                        {
                            // Count is read again on each outer pass, so items deleted in earlier
                            // passes are not visited again.
                            int i2 = tab.ToolBoxItems.Count + 1;
                            while ((i2 -= 1) != i1)
                            {
                                // Items with an empty or null name are never treated as
                                // duplicates.
                                if (tab.ToolBoxItems.Item(i1).Name == tab.ToolBoxItems.Item(i2).Name
                                    && tab.ToolBoxItems.Item(i1).Name != ""
                                    && tab.ToolBoxItems.Item(i1).Name != null)
                                {
                                    tab.ToolBoxItems.Item(i2).Delete();
                                }
                            }
                        }
                        Console.WriteLine("Tab cleaned.");
                    }
                    catch (Exception e)
                    {
                        Console.WriteLine(e.Message.ToString());
                    }
                }
                // Released once, after every tab name has had its turn.
                System.Runtime.InteropServices.Marshal.ReleaseComObject(DTE);

            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message.ToString());
            }
        }

        private void UninstallControl(string TabName)
        {
            try
            {
                Type DTEType = Type.GetTypeFromProgID("VisualStudio.DTE.8.0");
                EnvDTE.DTE DTE = (EnvDTE.DTE)Activator.CreateInstance(DTEType, true);
                try
                {
                    EnvDTE.Window w = (EnvDTE.Window)DTE.Windows.Item("{B1E99781-AB81-11D0-B683-00AA00A3EE26}");
                    EnvDTE.ToolBox tb = (EnvDTE.ToolBox)w.Object;
                    // A missing tab name makes Item throw, and the catch prints the message
                    // instead of deleting anything.
                    EnvDTE.ToolBoxTab tab = tb.ToolBoxTabs.Item(TabName);

                    // The tab is activated before it is deleted, following the same order used for
                    // the other toolbox operations.
                    tab.Activate();
                    tab.Delete();
                    Console.WriteLine("Tab deleted.");
                }
                catch (Exception e)
                {
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(DTE);

                    Console.WriteLine(e.Message.ToString());
                }

            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message.ToString());

            }
        }

        #region IOleMessageFilter

        // IOleMessageFilter functions
        // Register for message filtering
        private void Register()
        {
            // The previous filter returned in oldFilter is discarded, and Revoke installs no
            // filter rather than restoring it.
            IOleMessageFilter newFilter = this;
            IOleMessageFilter oldFilter = null;
            CoRegisterMessageFilter(newFilter, out oldFilter);
        }

        // Revoke message filtering
        private void Revoke()
        {
            IOleMessageFilter oldFilter = null;
            CoRegisterMessageFilter(null, out oldFilter);
        }

        // IOleMessageFilter specific functions 
        // Handle incoming thread requests.
        public int HandleInComingCall(int dwCallType,
            System.IntPtr hTaskCaller, int dwTickCount, System.IntPtr
            lpInterfaceInfo)
        {
            //Return the flag SERVERCALL_ISHANDLED.
            return 0;
        }


        // Thread call was rejected, so try again.
        public int
            RetryRejectedCall(System.IntPtr hTaskCallee, int
            dwTickCount, int dwRejectType)
        {
            // A reject type of 2 means the server asked for a retry later. Any return value of 100
            // or more is the delay in milliseconds before COM retries, so 200 waits about a fifth
            // of a second. Every other reject type cancels the call with -1.
            if (dwRejectType == 2)
            // flag = SERVERCALL_RETRYLATER.
            {
                // Retry the thread call immediately if return >= 0 & 
                // <100.
                return 200;
            }
            // Too busy; cancel call.
            return -1;
        }


        /// <summary>
        /// Waiting with default processing keeps the calling thread from dispatching unrelated
        /// window messages while an automation call is outstanding.
        /// </summary>
        public int MessagePending(System.IntPtr hTaskCallee,
            int dwTickCount, int dwPendingType)
        {
            //Return the flag PENDINGMSG_WAITDEFPROCESS.
            return 2;
        }
        #endregion



    }
}
