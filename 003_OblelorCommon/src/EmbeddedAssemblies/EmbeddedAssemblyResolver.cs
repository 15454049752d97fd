/*
 * Loads assemblies stored as manifest resources inside the assembly that declares ModuleTokens, by
 * answering the current AppDomain's AssemblyResolve event. Initialize creates one instance, and
 * its constructor subscribes ResolveAssembly. GetShortName cuts each resolve request down to the
 * part before the first comma. That short name is hashed to form a resource name, and the resource
 * is read, loaded and cached in loadedAssemblies under the short name. Requests that match no
 * resource, or whose read or load throws, get null back.
 */
using System;
using System.Text;
using System.Reflection;
using System.Security.Cryptography;
using System.IO;
using System.Collections;
using RuntimeHandles;
using Oblelor.Common;

namespace EmbeddedAssemblies
{
    partial class EmbeddedAssemblyResolver
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public EmbeddedAssemblyResolver()
        {
            d5ocjkHdRKPbXuY9OnP(this);
            AppDomain domain = (AppDomain)AppDomain.CurrentDomain;
            // The delegate holds this instance, so the AppDomain keeps it and its cache alive for
            // as long as the subscription lasts.
            domain.AssemblyResolve += new ResolveEventHandler(ResolveAssembly);
        }

        // Constructor hook: there is nothing to set up before the fields are used.
        private static void d5ocjkHdRKPbXuY9OnP(object instance) { }

        /// <summary>
        /// Maps each short assembly name to its loaded Assembly. It is created lazily on the first
        /// resolve request and shared by all later requests on this instance.
        /// </summary>
        private Hashtable loadedAssemblies;
        private static bool initialized;
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void Initialize()
        {
            if (!initialized)
            {
                // The flag is set before construction, so repeated Initialize calls subscribe the
                // handler only once.
                initialized = true;
                new EmbeddedAssemblyResolver();
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal Assembly ResolveAssembly(object a, ResolveEventArgs c)
        {
            if (this.loadedAssemblies == null)
            {
                this.loadedAssemblies = new Hashtable();
            }
            // Only a short name not yet cached triggers a resource lookup, because the Hashtable
            // indexer yields null for a missing key.
            if (this.loadedAssemblies[this.GetShortName(((string)((c.Name).Trim())))] == null)
            {
                try
                {
                    //direct get resource by name
                    RSACryptoServiceProvider.UseMachineKeyStore = true;
                    MD5 md5 = new MD5CryptoServiceProvider();
                    byte[] nameBytes = Encoding.Unicode.GetBytes(this.GetShortName(((string)((c.Name).Trim()))));
                    string resourceName = (string)((string)OEhwCculI7Nfm536pp.i.hd(77492) + Convert.ToBase64String(md5.ComputeHash(nameBytes)));
                    System.IO.Stream stream = typeof(ModuleTokens).Assembly.GetManifestResourceStream(resourceName);
                    if (stream != null)
                    {
                        try
                        {
                            BinaryReader reader = new BinaryReader(stream);
                            reader.BaseStream.Position = 0;
                            byte[] buffer = new byte[stream.Length];
                            reader.Read(buffer, 0, buffer.Length);
                            reader.Close();
                            Assembly loaded = Assembly.Load(buffer);
                            // The key comes from the loaded assembly's own FullName, not from the
                            // request, so if the two names differ the lookup below finds nothing.
                            // Add throws on a duplicate key, and the empty catch absorbs that.
                            this.loadedAssemblies.Add(this.GetShortName(((string)((loaded.FullName).Trim()))), loaded);
                        }
                        catch
                        {

                        }
                    }
                }
                catch
                {

                }
            }
            string requestedName = "";
            string shortName = "";
            System.Reflection.Assembly result = null;
            try
            {
                requestedName = ((string)((c.Name).Trim()));
                shortName = this.GetShortName(requestedName);
                if (this.loadedAssemblies[shortName] != null)
                {
                    result = ((System.Reflection.Assembly)(this.loadedAssemblies[shortName]));
                }
            }
            catch
            {
            }
            // This is null when no entry is cached for the short name.
            return result;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal string GetShortName(string fullName)
        {
            //split assembly name
            string name = ((string)((fullName).Trim()));
            // Everything from the first comma on, such as version and culture, is dropped. A name
            // without a comma comes back only trimmed.
            int commaIndex = ((string)(name)).IndexOf(((char)(',')));
            if (commaIndex >= 0)
            {
                name = ((string)(((string)(name)).Substring(0, commaIndex)));
            }
            return name;
        }

    }
}
