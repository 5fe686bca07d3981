// Stands in for the phone that Xamarin.Forms would render to: it shows the app's top page as
// text and takes typed taps and entries in place of a touch screen.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace StandInDevice
{
	public static class Phone
	{
		static readonly object alertSubscriber = new object ();
		static MainThread mainThread;
		static AlertArguments alert;

		/// <summary>
		/// Makes the calling thread the device's main thread and gives Xamarin.Forms its platform
		/// services; call it before the App is created.
		/// </summary>
		public static void Init ()
		{
			mainThread = new MainThread ();
			SynchronizationContext.SetSynchronizationContext (mainThread);
			var services = new PlatformServices (mainThread);
			Device.PlatformServices = services;
			DependencyService.RegisterSingleton<ISystemResourcesProvider> (services);
			alert = null;
			MessagingCenter.Unsubscribe<Page, AlertArguments> (alertSubscriber, Page.AlertSignalName);
			MessagingCenter.Subscribe<Page, AlertArguments> (alertSubscriber, Page.AlertSignalName, (page, args) => alert = args);
		}

		/// <summary>
		/// The main loop: prints the shown page, then runs one command a line from input and prints
		/// the page again, until the input ends.
		/// </summary>
		public static void Run (Application app, TextReader input, TextWriter output)
		{
			mainThread.Settle (() => alert != null);
			Print (Shown (app), output);
			string line;
			while ((line = input.ReadLine ()) != null) {
				if (line.Trim () == "")
					continue;
				string error = Command (Shown (app), line.Trim ());
				if (error != null) {
					output.WriteLine ("error: " + error);
					continue;
				}
				mainThread.Settle (() => alert != null);
				Print (Shown (app), output);
			}
		}

		/// <summary>
		/// The newest modal page, else the main page; pages push modally and never pop.
		/// </summary>
		static Page Shown (Application app)
		{
			Page page = app.MainPage;
			while (page.Navigation.ModalStack.Count > 0 && page.Navigation.ModalStack.Last () != page)
				page = page.Navigation.ModalStack.Last ();
			// A phone head sets IsPlatformEnabled when it makes a renderer for the page; with no
			// renderers here, each page is marked as it is shown.
			page.IsPlatformEnabled = true;
			return page;
		}

		static string Command (Page page, string line)
		{
			string[] words = line.Split (new[] { ' ' }, 3);
			string verb = words [0];
			string name = words.Length > 1 ? words [1] : "";
			string rest = line.Length > verb.Length ? line.Substring (verb.Length + 1) : "";
			string value = words.Length > 2 ? words [2] : "";
			var visible = Visible (page).ToList ();
			switch (verb) {
			case "tap":
				var button = visible.OfType<Button> ().FirstOrDefault (b => b.StyleId == rest || b.Text == rest);
				if (button == null)
					return "no button " + rest;
				button.SendClicked ();
				return null;
			case "type":
				var entry = visible.OfType<InputView> ().FirstOrDefault (v => v.StyleId == name && (v is Entry || v is Editor));
				if (entry == null)
					return "no entry " + name;
				entry.Text = value;
				return null;
			case "pick":
				var picker = visible.OfType<Picker> ().FirstOrDefault (p => p.StyleId == name);
				if (picker == null || !picker.Items.Contains (value))
					return "no picker " + name + " with " + value;
				picker.SelectedIndex = picker.Items.IndexOf (value);
				return null;
			case "date":
				var datePicker = visible.OfType<DatePicker> ().FirstOrDefault (p => p.StyleId == name);
				if (datePicker == null || !DateTime.TryParseExact (value, "yyyy-MM-dd", CultureInfo.InvariantCulture, DateTimeStyles.None, out DateTime date))
					return "no date picker " + name + " or no date yyyy-MM-dd";
				datePicker.Date = date;
				return null;
			case "time":
				var timePicker = visible.OfType<TimePicker> ().FirstOrDefault (p => p.StyleId == name);
				if (timePicker == null || !TimeSpan.TryParseExact (value, @"hh\:mm", CultureInfo.InvariantCulture, out TimeSpan time))
					return "no time picker " + name + " or no time HH:mm";
				timePicker.Time = time;
				return null;
			case "row":
				var list = visible.OfType<ListView> ().FirstOrDefault ();
				if (list == null || !int.TryParse (rest, out int row) || row < 0 || row >= list.TemplatedItems.Count)
					return "no row " + rest;
				list.NotifyRowTapped (row, list.TemplatedItems [row]);
				return null;
			case "swipe":
				var swiped = visible.OfType<View> ().SelectMany (v => v.GestureRecognizers.OfType<SwipeGestureRecognizer> ()
					.Where (g => g.Direction.HasFlag (SwipeDirection.Left)).Select (g => (view: v, swipe: g))).FirstOrDefault ();
				if (rest != "left" || swiped.swipe == null)
					return "nothing to swipe " + rest;
				swiped.swipe.SendSwiped (swiped.view, SwipeDirection.Left);
				return null;
			case "yes":
			case "no":
				if (alert == null)
					return "no alert";
				AlertArguments answered = alert;
				alert = null;
				answered.SetResult (verb == "yes");
				return null;
			default:
				return "unknown command " + verb;
			}
		}

		/// <summary>The page's elements in layout order, leaving out hidden ones and all inside them.</summary>
		static IEnumerable<Element> Visible (Element element)
		{
			if (element is VisualElement visual && !visual.IsVisible)
				yield break;
			yield return element;
			if (element is ListView)
				yield break;
			foreach (Element child in ((IElementController)element).LogicalChildren)
				foreach (Element inner in Visible (child))
					yield return inner;
		}

		static void Print (Page page, TextWriter output)
		{
			output.WriteLine ("== " + page.GetType ().Name);
			foreach (string line in Lines (page))
				output.WriteLine (line);
			if (alert != null)
				output.WriteLine ("ALERT " + alert.Title + ": " + alert.Message + " [" + string.Join ("/", new[] { alert.Accept, alert.Cancel }.Where (a => a != null)) + "]");
		}

		/// <summary>One line an element; a row of a Grid or a horizontal StackLayout stands on one line.</summary>
		static IEnumerable<string> Lines (Element element)
		{
			if (element is VisualElement visual && !visual.IsVisible)
				return Enumerable.Empty<string> ();
			string name = element.StyleId;
			switch (element) {
			case Label label:
				return string.IsNullOrEmpty (label.Text) ? Enumerable.Empty<string> () : new[] { label.Text };
			case Entry entry:
				return new[] { name + ": " + entry.Text };
			case Editor editor:
				return new[] { name + ": " + editor.Text };
			case Picker picker:
				return new[] { name + ": " + picker.SelectedItem };
			case DatePicker datePicker:
				return new[] { name + ": " + datePicker.Date.ToString ("yyyy-MM-dd", CultureInfo.InvariantCulture) };
			case TimePicker timePicker:
				return new[] { name + ": " + timePicker.Time.ToString (@"hh\:mm", CultureInfo.InvariantCulture) };
			case Button button:
				string image = (button.ImageSource as FileImageSource)?.File;
				return new[] { "[" + (button.Text ?? name) + "]" + (image == null ? "" : " " + image) };
			case Image picture:
				return new[] { (picture.Source as FileImageSource)?.File ?? "" };
			case ProgressBar bar:
				return new[] { (int)(bar.Progress * 100) + "%" };
			case ListView list:
				return Enumerable.Range (0, list.TemplatedItems.Count).Select (row => row + ": " + string.Join (" ", Lines (list.TemplatedItems [row])));
			case ViewCell cell:
				return Lines (cell.View);
			case TextCell textCell:
				return new[] { textCell.Text };
			}
			var children = ((IElementController)element).LogicalChildren.SelectMany (Lines);
			if (element is Grid || element is StackLayout stack && stack.Orientation == StackOrientation.Horizontal)
				return children.Any () ? new[] { string.Join (" ", children) } : Enumerable.Empty<string> ();
			return children;
		}
	}
}
