/*
 * Builds and saves a new goal from the input form on this page. The constructors pick a random
 * quote, set default counters and category, and fill the seven day pickers, so the page is ready
 * before any tap. Category taps and the add-step and add-timeline buttons change private fields
 * and field visibility. The create handler later reads that state to decide what to save. It saves
 * the goal first, then the visible step and timeline rows, each linked to the goal by its name,
 * and finally opens the goals page.
 */
using System;
using System.Collections.Generic;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GoalAchieverThree
{
	public partial class NewGoal:ContentPage
	{

		/// <summary>
		/// Category value saved with the goal. It is "other.png" until one of the four category
		/// handlers replaces it with a bare word such as "food".
		/// </summary>
		private string cathegorySelected;
		/// <summary>
		/// Counter for the add-step button. It starts at 3, so the first tap reveals steps3, and
		/// after steps5 it sits at 6 and further taps do nothing.
		/// </summary>
		private int steps;
		/// <summary>
		/// Counter for the add-timeline button. It starts at 1 and reveals timelineGrid1 through
		/// timelineGrid7 in turn, stopping at 8.
		/// </summary>
		private int timelines;
		public NewGoal()
		{
			InitializeComponent();
			Citate.Text = new Citates().getRandomCitate ();
			cathegorySelected="other.png";
			steps = 3;
			timelines = 1;
			fillPickers ();
		}

		/// <summary>
		/// Same setup as the default constructor, but the form opens with the given name and
		/// description already filled in.
		/// </summary>
		public NewGoal(string name, string description)
		{
			InitializeComponent();
			Citate.Text = new Citates().getRandomCitate ();
			cathegorySelected = "other.png";
			steps = 3;
			timelines = 1;
			fillPickers ();
			this.name.Text = name;
			this.description.Text = description;
		}

		/// <summary>
		/// Saves the goal, then its steps, then its timelines, then navigates. The goal is saved
		/// first so the rows written after it can refer to it by Name. A name made only of spaces
		/// still passes the check.
		/// </summary>
		async public void createGoalButton_Clicked(object sender, EventArgs e)
		{
			if (name.Text != null && name.Text != "") {
				Goal goal = new Goal () {
					Name = name.Text,
					Description = description.Text,
					Deadline = deadline.Date,
					Motivation = Motivation.Text,
					DayEndShort = "",
					Cathegory = cathegorySelected,
					PercentOfGoal = 0,
					complete = 0
				};
				// Deadline.ToString("ddd") gives the abbreviated day name in the current culture,
				// and the first two letters are kept. For example, a Monday deadline gives "Mon"
				// and then "Mo". This assumes the abbreviation has at least two characters.
				goal.DayEndShort = goal.Deadline.ToString ("ddd").Substring (0, 2);
				await App.GoalsRepo.AddNewGoalAsync (goal);
				// One StepsGoal instance is filled in again and passed to the repository for each
				// step row. OrderNumber records which field the text came from (1 to 5), not a
				// count of the saved steps.
				StepsGoal stepGoal = new StepsGoal();
				// A step is written only if its field is visible and holds text, so hidden or
				// blank fields leave gaps in OrderNumber.
				if (steps1.IsVisible && !string.IsNullOrEmpty (steps1.Text)) {
					stepGoal.GoalName = goal.Name;
					stepGoal.Step = steps1.Text;
					stepGoal.IsDone = false;
					stepGoal.OrderNumber = 1;
					await App.StepsGoalRepo.AddNewStepGoalAsync (stepGoal);
				}
				if (steps2.IsVisible && !string.IsNullOrEmpty (steps2.Text)) {
					stepGoal.GoalName = goal.Name;
					stepGoal.Step = steps2.Text;
					stepGoal.IsDone = false;
					stepGoal.OrderNumber = 2;
					await App.StepsGoalRepo.AddNewStepGoalAsync (stepGoal);
				}
				if (steps3.IsVisible && !string.IsNullOrEmpty (steps3.Text)) {
					stepGoal.GoalName = goal.Name;
					stepGoal.Step = steps3.Text;
					stepGoal.IsDone = false;
					steps3.IsVisible = false;
					stepGoal.OrderNumber = 3;
					await App.StepsGoalRepo.AddNewStepGoalAsync (stepGoal);
				}
				if (steps4.IsVisible && !string.IsNullOrEmpty (steps4.Text)) {
					stepGoal.GoalName = goal.Name;
					stepGoal.Step = steps4.Text;
					stepGoal.IsDone = false;
					steps4.IsVisible = false;
					stepGoal.OrderNumber = 4;
					await App.StepsGoalRepo.AddNewStepGoalAsync (stepGoal);
				}
				if (steps5.IsVisible && !string.IsNullOrEmpty (steps5.Text)) {
					stepGoal.GoalName = goal.Name;
					stepGoal.Step = steps5.Text;
					stepGoal.IsDone = false;
					steps5.IsVisible = false;
					stepGoal.OrderNumber = 5;
					await App.StepsGoalRepo.AddNewStepGoalAsync (stepGoal);
				}


				// Each visible timeline grid adds one row with a day and a time. A grid's picker
				// left unselected passes SelectedIndex -1 to Week.getDayString.
				TimelineGoal timelineGoal = new TimelineGoal ();
				if (timelineGrid1.IsVisible) {
					timelineGoal.Day = Week.getDayString (dayPicker1.SelectedIndex);
					// TimePicker.Time is a TimeSpan, so it is stored in the form "hh:mm:ss", for
					// example "07:30:00".
					timelineGoal.Time = timePicker1.Time.ToString ();
					timelineGoal.GoalName = goal.Name;
					await App.TimelineGoalRepo.AddNewTimelineGoalAsync (timelineGoal);
				}
				if (timelineGrid2.IsVisible) {
					timelineGoal.Day = Week.getDayString (dayPicker2.SelectedIndex);
					timelineGoal.Time = timePicker2.Time.ToString ();
					timelineGoal.GoalName = goal.Name;
					await App.TimelineGoalRepo.AddNewTimelineGoalAsync (timelineGoal);
				}
				if (timelineGrid3.IsVisible) {
					timelineGoal.Day = Week.getDayString (dayPicker3.SelectedIndex);
					timelineGoal.Time = timePicker3.Time.ToString ();
					timelineGoal.GoalName = goal.Name;
					await App.TimelineGoalRepo.AddNewTimelineGoalAsync (timelineGoal);
				}
				if (timelineGrid4.IsVisible) {
					timelineGoal.Day = Week.getDayString (dayPicker4.SelectedIndex);
					timelineGoal.Time = timePicker4.Time.ToString ();
					timelineGoal.GoalName = goal.Name;
					await App.TimelineGoalRepo.AddNewTimelineGoalAsync (timelineGoal);
				}
				if (timelineGrid5.IsVisible) {
					timelineGoal.Day = Week.getDayString (dayPicker5.SelectedIndex);
					timelineGoal.Time = timePicker5.Time.ToString ();
					timelineGoal.GoalName = goal.Name;
					await App.TimelineGoalRepo.AddNewTimelineGoalAsync (timelineGoal);
				}
				if (timelineGrid6.IsVisible) {
					timelineGoal.Day = Week.getDayString (dayPicker6.SelectedIndex);
					timelineGoal.Time = timePicker6.Time.ToString ();
					timelineGoal.GoalName = goal.Name;
					await App.TimelineGoalRepo.AddNewTimelineGoalAsync (timelineGoal);
				}
				if (timelineGrid7.IsVisible) {
					timelineGoal.Day = Week.getDayString (dayPicker7.SelectedIndex);
					timelineGoal.Time = timePicker7.Time.ToString ();
					timelineGoal.GoalName = goal.Name;
					await App.TimelineGoalRepo.AddNewTimelineGoalAsync (timelineGoal);
				}

				await Navigation.PushModalAsync (new GoalAchieverThreePage ());
			} else {
				// Nothing is saved when the name is empty, and the user stays on this form.
				await DisplayAlert ("Alert", "Enter name of goal", "OK");
			}
		}

		void allGoalClk_btn(object sender, System.EventArgs e)
		{
			// PushModalAsync is not awaited here or in the handlers below, so each handler returns
			// before the new page is shown.
			Navigation.PushModalAsync(new GoalAchieverThreePage());
		}

		void allDreamsClk_btn(object sender, System.EventArgs e)
		{
			Navigation.PushModalAsync(new MyDreams());
		}

		void allIdeasClk_btn(object sender, System.EventArgs e)
		{
			Navigation.PushModalAsync(new MyIdeas());
		}

		void networkClk_btn(object sender, System.EventArgs e)
		{
			Navigation.PushModalAsync(new MyNetwork());
		}

		void allAchievmentsClk_btn(object sender, System.EventArgs e)
		{
			Navigation.PushModalAsync(new MyAchievments());
		}
		/// <summary>
		/// Each of the four category handlers switches every icon to its "off" image except the
		/// tapped one, and records the category as a bare word.
		/// </summary>
		private void changeEducationImage(object sender, System.EventArgs e)
		{
			educationImage.Image = "educationon.png";
			workoutImage.Image = "workoutoff.png";
			foodImage.Image = "foodoff.png";
			travelImage.Image = "traveloff.png";
			cathegorySelected = "education";

		}

		private void changeWorkoutImage(object sender, System.EventArgs e)
		{
			educationImage.Image = "educationoff.png";
			workoutImage.Image = "workouton.png";
			foodImage.Image = "foodoff.png";
			travelImage.Image = "traveloff.png";
			cathegorySelected = "workout";
		}
		private void changeFoodImage(object sender, System.EventArgs e)
		{
			educationImage.Image = "educationoff.png";
			workoutImage.Image = "workoutoff.png";
			foodImage.Image = "foodon.png";
			travelImage.Image = "traveloff.png";
			cathegorySelected = "food";
		}
		private void changeTravelImage(object sender, System.EventArgs e)
		{
			educationImage.Image = "educationoff.png";
			workoutImage.Image = "workoutoff.png";
			foodImage.Image = "foodoff.png";
			travelImage.Image = "travelon.png";
			cathegorySelected = "travel";
		}
		/// <summary>
		/// Each tap reveals the next hidden step field. Only steps3 to steps5 are controlled here.
		/// </summary>
		private void addStepButton(object sender, System.EventArgs e)
		{
			if (steps == 3) {
				steps3.IsVisible = true;
				steps++;

			} else if (steps == 4) {
				steps4.IsVisible = true;
				steps++;

			} else if (steps == 5) {
				steps5.IsVisible = true;
				steps++;
			}
		}

		private void addTimelineButton(object sender, System.EventArgs e)
		{
			if (timelines == 1) {
				timelineGrid1.IsVisible = true;
				timelines++;

			} else if (timelines == 2) {
				timelineGrid2.IsVisible = true;
				timelines++;

			} else if (timelines == 3) {
				timelineGrid3.IsVisible = true;
				timelines++;

			} else if (timelines == 4) {
				timelineGrid4.IsVisible = true;
				timelines++;

			} else if (timelines == 5) {
				timelineGrid5.IsVisible = true;
				timelines++;

			} else if (timelines == 6) {
				timelineGrid6.IsVisible = true;
				timelines++;

			}
			else if (timelines == 7) {
				timelineGrid7.IsVisible = true;
				timelines++;

			}

		}

		/// <summary>
		/// All seven pickers get the same list with Monday first, so a SelectedIndex of 0 means
		/// Monday and 6 means Sunday. The constructors call this once, so the items are not added
		/// twice.
		/// </summary>
		private void fillPickers(){
			List<string> days = new List<string>();
			days.Add("Monday");
			days.Add("Tuesday");
			days.Add("Wednesday");
			days.Add("Thursday");
			days.Add("Friday");
			days.Add("Saturday");
			days.Add("Sunday");
			foreach (string d in days) {
				dayPicker1.Items.Add(d);
			}
			foreach (string d in days) {
				dayPicker2.Items.Add(d);
			}
			foreach (string d in days) {
				dayPicker3.Items.Add(d);
			}
			foreach (string d in days) {
				dayPicker4.Items.Add(d);
			}
			foreach (string d in days) {
				dayPicker5.Items.Add(d);
			}
			foreach (string d in days) {
				dayPicker6.Items.Add(d);
			}
			foreach (string d in days) {
				dayPicker7.Items.Add(d);
			}

		}
	}
}
