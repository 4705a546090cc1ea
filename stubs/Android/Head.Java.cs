// Stand-in for the Java and Android classes the app head's platform service (AppServiceDroid)
// calls: network exceptions, zip files and streams, buffered readers, Runtime.exec, signing
// information, the install source and the alert dialog. Each works on this machine's files and
// processes as Android's does on the device.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Java.Net
{
    public class UnknownHostException : Java.IO.IOException
    {
        public UnknownHostException(string message) : base(message) { }
    }

    public class SocketException : Java.IO.IOException
    {
        public SocketException(string message) : base(message) { }
    }
}

namespace Javax.Net.Ssl
{
    public class SSLException : Java.IO.IOException
    {
        public SSLException(string message) : base(message) { }
    }

    public class SSLHandshakeException : SSLException
    {
        public SSLHandshakeException(string message) : base(message) { }
    }
}

namespace Java.IO
{
    public abstract class Reader : Java.Lang.Object
    {
        public abstract int Read(char[] buffer, int offset, int length);
        public virtual void Close() { }
    }

    public class InputStreamReader : Reader
    {
        readonly StreamReader reader;

        public InputStreamReader(Stream stream) { reader = new StreamReader(stream); }

        public override int Read(char[] buffer, int offset, int length)
        {
            var count = reader.Read(buffer, offset, length);
            return count == 0 ? -1 : count;
        }

        public override void Close() => reader.Dispose();
    }

    public class BufferedReader : Reader
    {
        readonly Reader input;
        readonly System.Text.StringBuilder pending = new System.Text.StringBuilder();
        bool ended;

        public BufferedReader(Reader input) { this.input = input; }

        public override int Read(char[] buffer, int offset, int length) => input.Read(buffer, offset, length);

        /// <summary>The next line without its line end; null at the end of the input.</summary>
        public string ReadLine()
        {
            var one = new char[1];
            var line = new System.Text.StringBuilder();
            while (!ended)
            {
                if (input.Read(one, 0, 1) <= 0) { ended = true; break; }
                if (one[0] == '\n') return line.ToString().TrimEnd('\r');
                line.Append(one[0]);
            }
            return line.Length > 0 ? line.ToString() : null;
        }

        public override void Close() => input.Close();
    }

    public class BufferedOutputStream : Java.Lang.Object
    {
        readonly BufferedStream stream;

        public BufferedOutputStream(Stream output) { stream = new BufferedStream(output); }

        public void Write(byte[] buffer, int offset, int count) => stream.Write(buffer, offset, count);

        public void Flush() => stream.Flush();

        public void Close() => stream.Flush();
    }
}

namespace Java.Util.Zip
{
    public class ZipEntry : Java.Lang.Object
    {
        internal ZipEntry(string name, long crc) { Name = name; Crc = crc; }
        public string Name { get; }
        public long Crc { get; }
        public bool IsDirectory => Name.EndsWith("/", StringComparison.Ordinal);
    }

    /// <summary>A zip archive on disk, read through System.IO.Compression.</summary>
    public class ZipFile : Java.Lang.Object
    {
        readonly System.IO.Compression.ZipArchive archive;

        public ZipFile(string name)
        {
            if (!System.IO.File.Exists(name)) throw new Java.IO.FileNotFoundException(name);
            archive = System.IO.Compression.ZipFile.OpenRead(name);
        }

        public ZipEntry GetEntry(string name)
        {
            var entry = archive.GetEntry(name);
            return entry == null ? null : new ZipEntry(entry.FullName, entry.Crc32);
        }

        public void Close() => archive.Dispose();
    }

    /// <summary>Reads a zip stream entry by entry.</summary>
    public class ZipInputStream : Java.Lang.Object
    {
        readonly System.IO.Compression.ZipArchive archive;
        readonly IEnumerator<System.IO.Compression.ZipArchiveEntry> entries;
        Stream current;

        public ZipInputStream(Stream input)
        {
            archive = new System.IO.Compression.ZipArchive(input, System.IO.Compression.ZipArchiveMode.Read);
            entries = archive.Entries.ToList().GetEnumerator();
        }

        public ZipEntry NextEntry
        {
            get
            {
                CloseEntry();
                if (!entries.MoveNext()) return null;
                var entry = entries.Current;
                if (!entry.FullName.EndsWith("/", StringComparison.Ordinal)) current = entry.Open();
                return new ZipEntry(entry.FullName, entry.Crc32);
            }
        }

        /// <summary>Reads from the current entry; -1 at its end.</summary>
        public int Read(byte[] buffer, int offset, int length)
        {
            if (current == null) return -1;
            var count = current.Read(buffer, offset, length);
            return count == 0 ? -1 : count;
        }

        public void CloseEntry()
        {
            current?.Dispose();
            current = null;
        }

        public void Close()
        {
            CloseEntry();
            archive.Dispose();
        }
    }
}

namespace Java.Lang
{
    /// <summary>A process started through Runtime.Exec.</summary>
    public class Process : Object
    {
        readonly System.Diagnostics.Process process;

        internal Process(System.Diagnostics.Process process) { this.process = process; }

        public Stream InputStream => process.StandardOutput.BaseStream;

        public int WaitFor()
        {
            process.WaitForExit();
            return process.ExitCode;
        }
    }

    public class Runtime : Object
    {
        static readonly Runtime runtime = new Runtime();

        Runtime() { }

        public static Runtime GetRuntime() => runtime;

        /// <summary>Runs the command (program and space-separated arguments) on this machine; a missing program throws IOException.</summary>
        public Process Exec(string command)
        {
            var parts = command.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            var info = new System.Diagnostics.ProcessStartInfo(parts[0]) { RedirectStandardOutput = true, UseShellExecute = false };
            foreach (var argument in parts.Skip(1)) info.ArgumentList.Add(argument);
            try
            {
                return new Process(System.Diagnostics.Process.Start(info));
            }
            catch (System.ComponentModel.Win32Exception e)
            {
                throw new Java.IO.IOException("Cannot run program \"" + parts[0] + "\": " + e.Message);
            }
        }
    }
}

namespace Android.Content.PM
{
    public class Signature : Java.Lang.Object
    {
        readonly byte[] bytes;

        public Signature(byte[] signature) { bytes = signature; }

        public byte[] ToByteArray() => (byte[])bytes.Clone();
    }

    /// <summary>The app's signers: this program is not a signed APK, so it has none.</summary>
    public class SigningInfo : Java.Lang.Object
    {
        public bool HasMultipleSigners => false;

        public Signature[] GetApkContentsSigners() => new Signature[0];

        public Signature[] GetSigningCertificateHistory() => new Signature[0];
    }

    /// <summary>Where the app was installed from: nothing installed it here.</summary>
    public class InstallSourceInfo : Java.Lang.Object
    {
        public string InstallingPackageName => null;
        public string InitiatingPackageName => null;
    }
}

namespace Android.Content
{
    public interface IDialogInterface : Android.Runtime.IJavaObject
    {
        void Dismiss();
    }

    public class DialogClickEventArgs : EventArgs
    {
        public DialogClickEventArgs(int which) { Which = which; }
        public int Which { get; }
    }
}

namespace Android.App
{
    public class Dialog : Java.Lang.Object, Android.Content.IDialogInterface
    {
        public bool IsShowing { get; private set; }
        public void Show() => IsShowing = true;
        public void Dismiss() => IsShowing = false;
    }

    /// <summary>A dialog with a title, message and buttons; no screen shows it here, its buttons can be pressed through Click.</summary>
    public class AlertDialog : Dialog
    {
        internal string Title;
        internal string Message;
        internal readonly Dictionary<int, EventHandler<Android.Content.DialogClickEventArgs>> Buttons = new Dictionary<int, EventHandler<Android.Content.DialogClickEventArgs>>();

        public const int ButtonPositive = -1;
        public const int ButtonNegative = -2;
        public const int ButtonNeutral = -3;

        /// <summary>Presses the button (ButtonPositive, ButtonNegative or ButtonNeutral).</summary>
        public void Click(int which)
        {
            if (Buttons.TryGetValue(which, out var handler)) handler?.Invoke(this, new Android.Content.DialogClickEventArgs(which));
            Dismiss();
        }

        public class Builder : Java.Lang.Object
        {
            readonly AlertDialog dialog = new AlertDialog();

            public Builder(Android.Content.Context context) { }

            public Builder SetTitle(string title) { dialog.Title = title; return this; }
            public Builder SetMessage(string message) { dialog.Message = message; return this; }
            public Builder SetPositiveButton(string text, EventHandler<Android.Content.DialogClickEventArgs> handler) { dialog.Buttons[ButtonPositive] = handler; return this; }
            public Builder SetNegativeButton(string text, EventHandler<Android.Content.DialogClickEventArgs> handler) { dialog.Buttons[ButtonNegative] = handler; return this; }
            public AlertDialog Create() => dialog;
            public AlertDialog Show() { dialog.Show(); return dialog; }
        }
    }
}
