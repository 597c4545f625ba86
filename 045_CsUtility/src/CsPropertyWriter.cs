/*
 * Saves a property container to a target location and returns a ManualResetEvent that a pool
 * thread sets when the save work ends. SaveAs first tries a direct byte copy, but only when the
 * options lack the AugmentationTargetGeneral field and the container is either not mutable or is a
 * .pcst color extension. FileCopyTranslation resolves both ends with ToLocalUrl and, when both
 * resolve, copies with File.Copy; otherwise it streams bytes through the private reader and writer
 * wrappers over remote streams or FileStreams in 64,000-byte blocks. When the copy path returns
 * null, SaveAs saves through the single static CyclonePolicy, whose TargetWriter can move one
 * translator to the front of the list.
 */
using System;
using System.IO;
using System.Threading;

using System.Collections.Generic;

using SelviZa.ApiFramework.Core;

using SelviZa.PointCloudEngine;
using SelviZa.PointCloudEngine.Codecs.Categorization.Client;


using SelviZa.PrivateUtilities;
using SelviZa.ApiFramework.RemoteStreams;
using SelviZa.IO;

using SelviZa.ApiFramework.Core.Utilities.ServerSide;
using SelviZa.ApiFramework.Properties;
using SelviZa.ApiFramework.Properties.MutableTypes;
using SelviZa.Exceptions;
using SelviZa.ApiFramework.Services;
using SelviZa.ApiFramework.Properties.Utilities;

namespace CsUtility
{
    /// <summary>
    /// Provides utility methods for serializing property containers.
    /// </summary>
    public class CsPropertyWriter
    {
        /// <summary>
        /// One policy instance is shared by every SaveAs call in the process, so a TargetWriter set
        /// here changes translator order for all later saves.
        /// </summary>
        private static CyclonePolicy _Policy = new CyclonePolicy();

        private class CyclonePolicy : PropertyPolicy
        {
            private string _TargetWriter;
            /// <summary>
            /// Id of the translator to try first, or null to keep the default order.
            /// </summary>
            public string TargetWriter
            {
                get { return _TargetWriter; }
                set { _TargetWriter = value; }
            }
            /// <summary>
            /// With TargetWriter set, builds a new list with the matching translator first and the
            /// rest in their original order, e.g. [A, B, C] with B's id gives [B, A, C]. If nothing
            /// matches, the copy keeps the original order. If several ids match, only the last
            /// match is kept and earlier matches are left out of the result.
            /// </summary>
            protected override IList<IRPropertyTranslator> PrioritizeTranslators(TypeInfo sourceType, Identifier location, IList<IRPropertyTranslator> factories)
            {
                if (_TargetWriter == null)
                    return factories;
                // put the desired translator first in the list if it's there
                var temp = new List<IRPropertyTranslator>();
                IRPropertyTranslator translator = null;
                foreach (var f in factories)
                {
                    // Plain string Equals, so the id must match exactly, including case.
                    if (f.RemotableServiceDescription.UniqueId.Id.Equals(_TargetWriter))
                        translator = f;
                    else
                        temp.Add(f);
                }
                if (translator != null)
                    temp.Insert(0, translator);
                return temp;
            }
        }

        /// <summary>
        /// The target writer. Only use this for debugging, e.g. the c-sharp path vs the c++ path to profile.
        /// </summary>
        public static string TargetWriter
        {
            get
            {
                return _Policy.TargetWriter;
            }
            set
            {
                // Forwards to the shared static policy; null restores the default translator
                // order.
                _Policy.TargetWriter = value;
            }
        }

        /// <summary>
        /// Save the given property container to this target
        /// </summary>
        /// <param name="ctr">Container to save.</param>
        /// <param name="target">Target to save to.</param>
        /// <param name="options">Options for the save. If options = null, or does not contain an AugmentationTargetGeneral tag, this function will first try a file URL copy.</param>
        /// <returns>An event that is set when the save has finished.</returns>
        public static ManualResetEvent SaveAs(IRPropertyContainer ctr, string target, NVElementaryNamedValuesEx options)
        {
            // first try to special case through file url's, if not fall through to the property policy
            if (options == null || !options.HasNamedField(SelviZa.PointCloudEngine.Codecs.Categorization.Client.WellKnownFields.AugmentationTargetGeneral.Name))
            {
                // Location is the source for the copy attempt; the target string passes to
                // FileCopyTranslation as an Identifier.
                Identifier loc = ctr.Location;

                // don't use copy for mutable containers unless it is a pending .pcst color extension
                if (!(ctr is IRMutablePropertyContainer))
                {
                    // A null from the copy path falls through to the property policy below.
                    ManualResetEvent copied = FileCopyTranslation(loc, target, options);
                    if (copied != null)
                        return copied;
                }
                else if (IsColorExtension(ctr))
                {
                    // Mutable containers reach the copy path only through this color-extension
                    // check; any other mutable container goes straight to the policy save.
                    ManualResetEvent copied = FileCopyTranslation(loc, target, options);
                    if (copied != null)
                        return copied;
                }
            }

            // Fallback save: the event starts unsignalled and is returned at once, while a pool
            // thread runs the policy save over every field of the container's type, blocks on the
            // translation monitor's wait handle, and then sets the event.
            ManualResetEvent mre = new ManualResetEvent(false);
            ThreadPool.QueueUserWorkItem((object k) =>
                {
                    NVRunningTranslation rt = _Policy.SaveAs(ctr, ctr.PropertyType.Fields, target, options);
                    rt.Monitor.AsyncWaitHandle.WaitOne();
                    mre.Set();
                }
            );
            return mre;
        }

        /// <summary>
        /// If the source container is a .pcst mutable container, and it is our color extension, 
        /// allow this to be saved via file copy to enable correct serialization of the data.
        /// </summary>
        private static bool IsColorExtension(IRPropertyContainer ctr)
        {            
            // A case-sensitive suffix test on the escaped form; only when it passes are the fields
            // checked.
            if (ctr.Location.EscapedForm.EndsWith("pcst"))
            {
                if (ctr.PropertyType.Fields.Contains(SelviZa.PointCloudEngine.WellKnownFields.ColorProperty)) // the field getting saved could be a _Color
                {
                    return true;
                }
                // Matches the color field after it has been renamed to
                // ColorMappingProcessor.ColorExtensionFieldTempName.
                if (ctr.PropertyType.Fields.Contains(SelviZa.PointCloudEngine.WellKnownFields.ColorProperty.RenameClone(ColorMappingProcessor.ColorExtensionFieldTempName))) // or the field could have been renamed
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Returns null whenever a copy can't be attempted, which sends SaveAs to the policy save
        /// instead.
        /// </summary>
        private static ManualResetEvent FileCopyTranslation(Identifier sourceLocation, Identifier destLocation, NVElementaryNamedValuesEx options)
        {
            bool newTargetLocal;
            bool sourceLocal;

            Identifier destLocalLoc;
            try
            {
                // The flag is true when ToLocalUrl returns null, meaning the target is not in a
                // recognised local form and is written below as a remote stream.
                destLocalLoc = ToLocalUrl(destLocation);
                if (destLocalLoc == null)
                    newTargetLocal = true;
                else
                    newTargetLocal = false;
            }
            catch (NotSupportedException)
            {

                // ToLocalUrl or the URL helpers may throw NotSupportedException for unsupported
                // forms; that also falls back to the policy save.
                return null;
            }

            // When both sides resolve to local form, each must be a file URL. Otherwise no copy is
            // attempted and null tells SaveAs to save through the property policy instead.
            if (!newTargetLocal)
            {
                // A resolved target that IsFileUrl rejects can't be copied.
                if (!UrlFileName.IsFileUrl(destLocalLoc.EscapedForm))
                    return null;
            }

            Identifier sourceLocalLoc;
            try
            {
                // Same resolution for the source; sourceLocal is true when it did not resolve and
                // will be read as a remote stream.
                sourceLocalLoc = ToLocalUrl(sourceLocation);
                if (sourceLocalLoc == null)
                    sourceLocal = true;
                else
                    sourceLocal = false;
            }
            catch (NotSupportedException)
            {
                return null;
            }

            if (!sourceLocal)
            {
                if (!UrlFileName.IsFileUrl(sourceLocalLoc.EscapedForm))
                    return null;
            }

            FileStreamReader sourceStream;
            FileStreamWriter destStream;

            // If either end did not resolve, the copy is streamed: an unresolved end opens a
            // remote stream on the absolute URL built from its original escaped form, and a
            // resolved end opens a FileStream on the file name taken from its resolved URL. For
            // example, a resolved source with an unresolved target pairs a LocalStreamReader with
            // a RemoteStreamWriter.
            if (newTargetLocal || sourceLocal)
            {
                if (sourceLocal)
                {
                    sourceStream = new RemoteStreamReader(UrlFileName.FileNameToAbsoluteUrl(sourceLocation.EscapedForm));
                }
                else
                {
                    sourceStream = new LocalStreamReader(UrlFileName.UrlToAbsoluteFileName(sourceLocalLoc.EscapedForm));
                }

                if (newTargetLocal)
                {
                    destStream = new RemoteStreamWriter(UrlFileName.FileNameToAbsoluteUrl(destLocation.EscapedForm));
                }
                else
                {
                    destStream = new LocalStreamWriter(UrlFileName.UrlToAbsoluteFileName(destLocalLoc.EscapedForm));
                }
                return RemoteStreamCopy(sourceStream, destStream);
            }

            // Both ends resolved to file URLs, so a plain file copy is used; a missing source file
            // returns null so the policy save handles it.
            string sourceFile = UrlFileName.UrlToAbsoluteFileName(sourceLocalLoc.EscapedForm);
            if (!File.Exists(sourceFile))
                return null;

            string targetFile = UrlFileName.FileUrlToAbsoluteFileName(destLocalLoc.EscapedForm);

            var mre = new ManualResetEvent(false);
            ThreadPool.QueueUserWorkItem((object k) =>
            {
                try
                {
                    // The copy runs inside a retry loop on a pool thread; the caller only waits on
                    // the returned event.
                    var rloop = new FileRetryLoop(20, 10);

                    string dir = Path.GetDirectoryName(targetFile);
                    // The target directory is created first, since File.Copy does not create
                    // directories.
                    if (!Directory.Exists(dir))
                        Directory.CreateDirectory(dir);

                    // copy over local files
                    rloop.Run(() =>
                        {
                            // Overwrite is true, so an existing target file is replaced.
                            File.Copy(sourceFile, targetFile, true);
                        }
                );
                    mre.Set();
                }
                catch (CanceledException)
                {
                }
                catch(Exception)
                {
                    // After any other failure, a partly written target is deleted and delete
                    // errors are ignored; the event is still set, so a waiter is released without
                    // learning whether the copy succeeded.
                    if (File.Exists(targetFile))
                    {
                        // on any exception, delete the file
                        try
                        {
                            var rloop = new FileRetryLoop();
                            rloop.Delete(targetFile);
                        }
                        catch
                        {}
                    }
                    mre.Set();
                }
            });

            return mre;
        }

        /// <summary>
        /// Converts cloud or remote-stream's mapped to the local file systems / memory systems to local file or local memory form.
        /// </summary>
        /// <returns>Local file or local memory URL if this url refers to a file existing locally, otherwise returns null</returns>
        public static Identifier ToLocalUrl(Identifier location)
        {
            // Recognises three forms: local file URLs, local memory URLs and other file URLs;
            // anything else returns null, which callers treat as remote.
            string url = null;
            if (UrlFileName.IsLocalFileUrl(location.EscapedForm))
            {
                // Round-trips through the absolute file name to give the URL one normalised form.
                var filename = UrlFileName.UrlToAbsoluteFileName(location.EscapedForm);
                url = UrlFileName.FileNameToAbsoluteUrl(filename);
            }
            else if (UrlFileName.IsLocalMemUrl(location.EscapedForm))
            {
                // memory cloud could alredy be a local memory url. Make sure it'll be in a clean form
                var s = UrlFileName.UrlToFileName(location.EscapedForm).Replace('\\', '/');

                var root = s[0] != '/' ? "/" : "";
                url = "mem://" + root + s;
            }
            else if (UrlFileName.IsFileUrl(location.EscapedForm))
            {
                url = location.EscapedForm;
            }
            else
                return null;
            // lowerCase fix needed, e.g. remote streams appear to be failing for upper case urls like 127.0.0.1
            return new Identifier(url.ToLowerInvariant());
        }

        /// <summary>
        /// Base for the four copy streams: it holds Url and the dispose pattern, and each subclass
        /// releases its own stream in Dispose(bool).
        /// </summary>
        private abstract class FileStreamBase : IDisposable
        {
            private bool _IsDisposed;

            public string Url { get; protected set; }

            protected void CheckDisposed()
            {
                if (_IsDisposed)
                    throw ObjectClosedExceptionFactory.ConstructFromClassName(GetType().FullName);
            }

            public void Dispose()
            {
                Dispose(true);
                // After an explicit Dispose the finalizer is skipped, so cleanup does not run
                // twice.
                GC.SuppressFinalize(this);
            }

            protected virtual void Dispose(bool disposing)
            {
            }

            ~FileStreamBase()
            {
                // Passes false so that subclasses do not touch their managed streams from the
                // finalizer thread.
                Dispose(false);
            }
        }

        private abstract class FileStreamReader : FileStreamBase
        {
            public abstract int Read(byte[] buffer, int offset, int count);
        }

        private abstract class FileStreamWriter : FileStreamBase
        {
            public abstract void Write(byte[] buffer, int offset, int count);
        }

        private class LocalStreamReader : CsPropertyWriter.FileStreamReader
        {
            FileStream _stream;

            public LocalStreamReader(string url)
            {
                Url = url;
                _stream = new FileStream(Url, FileMode.Open, FileAccess.Read);
            }

            public override int Read(byte[] buffer, int readOffset, int count)
            {
                // The offset is ignored and data lands at index 0, because WriteToRemoteStream
                // always copies from the start of its chunk; the FileStream's own position
                // advances between sequential reads.
                return _stream.Read(buffer, 0, count);
            }

            protected override void Dispose(bool isDisposing)
            {
                if (isDisposing && _stream != null)
                {
                    _stream.Dispose();
                    _stream = null;
                }
                base.Dispose(isDisposing);
            }
        }

        private class LocalStreamWriter : CsPropertyWriter.FileStreamWriter
        {
            FileStream _stream;

            public LocalStreamWriter(string url)
            {
                Url = url;
                // Creates missing directories; FileMode.Create truncates an existing file.
                var dir = Path.GetDirectoryName(Url);
                if (!Directory.Exists(dir))
                    Directory.CreateDirectory(dir);
                _stream = new FileStream(Url, FileMode.Create, FileAccess.Write);
            }

            public override void Write(byte[] buffer, int writeOffset, int bufferCount)
            {
                // The offset is ignored; writes follow each other in order through the
                // FileStream's position.
                _stream.Write(buffer, 0, bufferCount);
            }

            protected override void Dispose(bool isDisposing)
            {
                if (isDisposing && _stream != null)
                {
                    _stream.Dispose();
                    _stream = null;
                }
                base.Dispose(isDisposing);
            }
        }

        private class RemoteStreamReader : CsPropertyWriter.FileStreamReader
        {
            IRemoteStreamReader _stream;
            long _BytesRemaining;

            public RemoteStreamReader(string url)
            {
                Url = url;
                RemoteStreamFactory m_RemoteStreamFactory = new RemoteStreamFactory (
                    new RemoteStreamService());

                _stream = m_RemoteStreamFactory.Open (Url);
                // The length is captured once at open and counts down as reads return bytes.
                _BytesRemaining = _stream.Length;
            }

            /// <summary>
            /// Here readOffset is the position in the remote stream, which the caller advances by
            /// the bytes already read.
            /// </summary>
            public override int Read(byte[] outerBuffer, int readOffset, int count)
            {
                if (_BytesRemaining <= 0)
                    return 0;

                // The result is bounded by count, so the int cast can't overflow. For example,
                // with a 100,000-byte stream and a count of 64,000, the reads return 64,000, then
                // 36,000, then 0.
                var readCount = Math.Min(count, _BytesRemaining);
                byte[] buffer = _stream.Read(readOffset, (int)readCount);
                _BytesRemaining -= buffer.Length;
                // Bytes are copied to the start of the caller's buffer, matching the local reader.
                System.Array.Copy(buffer, outerBuffer, buffer.Length);
                return buffer.Length;
            }

            protected override void Dispose(bool isDisposing)
            {
                if (isDisposing && _stream != null)
                {
                    _stream.Dispose();
                    _stream = null;
                }
                base.Dispose(isDisposing);
            }
        }

        private class RemoteStreamWriter : CsPropertyWriter.FileStreamWriter
        {
            IRemoteStreamWriter _stream;

            public RemoteStreamWriter(string url)
            {
                Url = url;
                RemoteStreamFactory m_RemoteStreamFactory = new RemoteStreamFactory (
                    new RemoteStreamService());

                _stream = m_RemoteStreamFactory.Create(Url);
            }

            /// <summary>
            /// writeOffset is the byte position in the remote target. The remote Write takes a
            /// whole array, so a partial buffer is trimmed first, e.g. a final 22,000-byte block in
            /// a 64,000-byte buffer goes out as a 22,000-byte array.
            /// </summary>
            public override void Write(byte[] buffer, int writeOffset, int bufferCount)
            {
                if (bufferCount < buffer.Length)
                {
                    var temp = new byte[bufferCount];
                    Array.Copy(buffer, temp, bufferCount);
                    _stream.Write(writeOffset, temp);
                }
                else
                {
                    _stream.Write(writeOffset, buffer);
                }
            }

            protected override void Dispose(bool isDisposing)
            {
                if (isDisposing && _stream != null)
                {
                    _stream.Dispose();
                    _stream = null;
                }
                base.Dispose(isDisposing);
            }
        }

        /// <summary>
        /// Returns at once; the copy runs on a pool thread, which sets the event when it finishes.
        /// </summary>
        private static ManualResetEvent RemoteStreamCopy(FileStreamReader sourceStream, FileStreamWriter destStream)
        {
            var mre = new ManualResetEvent(false);
            ThreadPool.QueueUserWorkItem((object k) =>
            {
                WriteToRemoteStream(sourceStream, destStream, mre);
            });
            return mre;
        }

        static void WriteToRemoteStream(FileStreamReader sourceStream, FileStreamWriter destStream, ManualResetEvent mre)
        {
            // The block size is 64 × 1000 = 64,000 bytes, not 65,536.
            var kbytes = (uint)64;
            var maxBytes = kbytes * 1000;

            var buffer = new byte[maxBytes];
            var chunk = new byte[maxBytes];
            int bytesAdded = 0;
            int streamOffset = 0;
            try
            {
                int thisBytesRead;
                int curBytes;
                do
                {
                    curBytes = 0;
                    // Fills buffer from chunk until it is full or the reader returns 0, tracking
                    // the source position in streamOffset.
                    while (curBytes < buffer.Length && (thisBytesRead = sourceStream.Read(chunk, streamOffset, buffer.Length - curBytes)) != 0)
                    {
                        Array.Copy(chunk, 0, buffer, curBytes, thisBytesRead);
                        streamOffset += thisBytesRead;
                        curBytes += thisBytesRead;
                    }

                    // An empty pass means the source is exhausted; this stops a source whose
                    // length is an exact multiple of the block size, e.g. 128,000 bytes.
                    if (curBytes == 0)
                        break;
                    // The block is written at bytesAdded, the count of bytes already written to
                    // the target.
                    destStream.Write(buffer, bytesAdded, curBytes);

                    bytesAdded += curBytes;
                } while (curBytes >= buffer.Length);
                sourceStream.Dispose();
                destStream.Dispose();
            }
            catch (CanceledException)
            { }
            catch (Exception)
            {}
            finally
            {
                // Set in every case, including swallowed exceptions, so the event marks the end of
                // the copy attempt, not its success.
                mre.Set();
            }
        }
    }
}
