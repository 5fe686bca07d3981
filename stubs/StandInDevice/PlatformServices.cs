// Stands in for the phone that Xamarin.Forms would render to: the platform services that a
// phone head would give Xamarin.Forms, answered plainly; nothing is drawn.
using System;
using System.IO;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace StandInDevice
{
	public class PlatformServices : IPlatformServices, ISystemResourcesProvider
	{
		readonly MainThread mainThread;

		public PlatformServices (MainThread mainThread)
		{
			this.mainThread = mainThread;
		}

		public bool IsInvokeRequired => !mainThread.IsCurrent;

		public string RuntimePlatform => "StandInDevice";

		public OSAppTheme RequestedTheme => OSAppTheme.Light;

		public void BeginInvokeOnMainThread (Action action)
		{
			mainThread.Post (_ => action (), null);
		}

		public void StartTimer (TimeSpan interval, Func<bool> callback)
		{
			Task.Delay (interval).ContinueWith (_ => BeginInvokeOnMainThread (() => {
				if (callback ())
					StartTimer (interval, callback);
			}));
		}

		public Ticker CreateTicker () => new StillTicker ();

		public Assembly[] GetAssemblies () => AppDomain.CurrentDomain.GetAssemblies ();

		public string GetHash (string input) => GetMD5Hash (input);

		public string GetMD5Hash (string input)
		{
			using (var md5 = MD5.Create ())
				return BitConverter.ToString (md5.ComputeHash (Encoding.UTF8.GetBytes (input))).Replace ("-", "");
		}

		/// <summary>
		/// Every named font size is 14 here, where a phone head answers per size and element type.
		/// </summary>
		public double GetNamedSize (NamedSize size, Type targetElementType, bool useOldSizes) => 14;

		public Color GetNamedColor (string name) => Color.Default;

		public Task<Stream> GetStreamAsync (Uri uri, CancellationToken cancellationToken)
		{
			throw new NotSupportedException ("The stand-in device has no network.");
		}

		public IIsolatedStorageFile GetUserStoreForApplication ()
		{
			throw new NotSupportedException ("The stand-in device has no isolated storage.");
		}

		/// <summary>
		/// Opening a uri does nothing here; a phone head hands it to the system.
		/// </summary>
		public void OpenUriAction (Uri uri)
		{
		}

		public void QuitApplication ()
		{
		}

		public SizeRequest GetNativeSize (VisualElement view, double widthConstraint, double heightConstraint)
		{
			return new SizeRequest (new Size (0, 0));
		}

		public IResourceDictionary GetSystemResources () => new ResourceDictionary ();

		/// <summary>Nothing animates on the stand-in device.</summary>
		class StillTicker : Ticker
		{
			protected override void EnableTimer ()
			{
			}

			protected override void DisableTimer ()
			{
			}
		}
	}
}
