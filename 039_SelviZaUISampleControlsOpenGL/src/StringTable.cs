/*
 * Gives lazily created, thread-shared access to the assembly's StringTable resources and formats
 * their strings with a chosen culture. ResourceManager uses double-checked locking on a shared
 * sync object, which is itself created without a lock through CompareExchange so that concurrent
 * first callers agree on one instance. When no culture has been set, Culture falls back to the
 * current UI culture and CultureForDebug builds a culture from an empty name. Format and
 * FormatDebug look up a string by id and format it, using the same culture for both steps.
 */
namespace SelviZa.UISample.Controls.OpenGL
{
    using System.Resources;

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("DMKSoftware.CodeGenerators.Tools.StronglyTypedResourceBuilderEx", "2.6.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Reflection.ObfuscationAttribute(Exclude=true, ApplyToMembers=true)]
    internal class StringTable
    {        
        private static global::System.Resources.ResourceManager _resourceManager;
        
        private static global::System.Object _internalSyncObject;
        
        private static global::System.Globalization.CultureInfo _resourceCulture;

        private static global::System.Globalization.CultureInfo _debugCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal StringTable()
        {
        }
        
        internal static global::System.Object InternalSyncObject
        {
            get
            {
                if (object.ReferenceEquals(_internalSyncObject, null))
                {
                    // CompareExchange stores the new object only if the field is still null, so
                    // any object a losing thread creates is dropped and every caller returns the
                    // winner's.
                    global::System.Threading.Interlocked.CompareExchange(ref _internalSyncObject, new global::System.Object(), null);
                }
                return _internalSyncObject;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(_resourceManager, null))
                {
                    global::System.Threading.Monitor.Enter(InternalSyncObject);
                    try
                    {
                        // The check is repeated under the lock because another thread may have
                        // created the manager between the first check and Monitor.Enter.
                        if (object.ReferenceEquals(_resourceManager, null))
                        {
                            global::System.Threading.Interlocked.Exchange(ref _resourceManager, new global::System.Resources.ResourceManager("SelviZa.UISample.Controls.OpenGL.StringTable", typeof(StringTable).Assembly));
                        }
                    }
                    finally
                    {
                        global::System.Threading.Monitor.Exit(InternalSyncObject);
                    }
                }
                return _resourceManager;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo CultureForDebug
        {
            get
            {
                if (object.ReferenceEquals(_debugCulture, null))
                {
                    // This is not cached, so each call while unset builds a new culture object.
                    return new global::System.Globalization.CultureInfo(string.Empty);
                }

                return _debugCulture;
            }
            set
            {
                _debugCulture = value;
            }
        }

		[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
		internal static global::System.Globalization.CultureInfo Culture
        {
            get
            {
                if (object.ReferenceEquals(_resourceCulture, null))
                {
					// Because this is not stored, later changes to the thread's UI culture are
					// picked up on the next call.
					return global::System.Globalization.CultureInfo.CurrentUICulture;
                }

                return _resourceCulture;
            }
            set
            {
                _resourceCulture = value;
            }
        }

        internal static string Format(string resourceId, params object[] args)
        {
            // For example, if resource "X" is "Count {0}", Format("X", 3) gives "Count 3". If the
            // id is missing, GetString returns null and string.Format throws
            // ArgumentNullException.
            return string.Format(Culture, ResourceManager.GetString(resourceId, Culture), args);
        }

        internal static string FormatDebug(string resourceId, params object[] args)
        {
            return string.Format(CultureForDebug, ResourceManager.GetString(resourceId, CultureForDebug), args);
        }

        internal class ResourceNames
        {
            
            public ResourceNames()
            {
            }
        }
    }   
}
