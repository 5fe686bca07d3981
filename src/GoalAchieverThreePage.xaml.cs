/*
 * Main page: shows the open goals with a deadline-today flag and a percentage label, plus a random
 * quote, and opens the other sections as modal pages.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Xamarin.Forms;

namespace GoalAchieverThree
{	
	public class Citates
	{
		List<string> citates;

		public Citates(){
			citates = new List<string>();
			citates.Add ("Live your presence, dream of the future, learn by the past.");
			citates.Add ("While we are losing our time by hesitating and postponing, life is running away. - Seneca");
			citates.Add ("No pain no gain");
			citates.Add ("Be the best version of yourself");
			citates.Add ("There are thousands of ways to kill time, but no one to resurrect it. - Albert Einstein");
			citates.Add ("Life is not written, life is alive. - Josef Čapek");
		}

		/// <summary>
		/// A new Random is made on each call, and Next's upper bound is exclusive, so with six
		/// quotes the index runs from 0 to 5.
		/// </summary>
		public string getRandomCitate(){
			Random r = new Random ();
			int rInt = r.Next(0, citates.Count);
			return citates [rInt];
		}
	}

	public partial class GoalAchieverThreePage : ContentPage
	{	
		public GoalAchieverThreePage()
		{	
			InitializeComponent();
			// init is async void and is not awaited, so the constructor sets the quote and returns
			// before the goals arrive.
			init ();
			Citate.Text = new Citates ().getRandomCitate ();

		}

		public async void init(){
		List<Goal> goal = await App.GoalsRepo.GetAllUncompleteGoalAsync ();
		ObservableCollection<Goal> obs = new ObservableCollection<Goal>(goal);
		// The deadline flag and PercentShow are set on the same Goal objects after they are bound.
		// PercentShow truncates, so 0.456 gives 45 and shows "45%".
		peopleList.ItemsSource = obs;

//			Deadline 
			foreach(Goal g in obs){
				// This is an exact DateTime comparison, so only a deadline at midnight of today's
				// date counts; a stored time of day makes it false.
				if (g.Deadline == DateTime.Today) {
					g.IsDeadlineToday = true;
				} else {
					g.IsDeadlineToday = false;
				}
				
//			progressBar
				g.PercentShow = ((int)(g.PercentOfGoal * 100)).ToString() + "%";
			}

		}
			
		private void addButton_Clicked(object sender, EventArgs e) {
			Navigation.PushModalAsync(new NewGoal());
		}

		public async void OnGetButtonClicked (object sender, EventArgs args)
		{
		List<Goal> goal = await App.GoalsRepo.GetAllGoalAsync ();
		ObservableCollection<Goal> obs = new ObservableCollection<Goal>(goal);
		peopleList.ItemsSource = obs;
		}

		void Handle_ItemTapped (object sender, ItemTappedEventArgs e)
		{
			var listView = sender as ListView;
			// Takes the ListView's selected item and passes only the goal's unique Name on to
			// GoalView.
			var myGoal = listView.SelectedItem as Goal;

			Navigation.PushModalAsync(new GoalView(myGoal.Name));
		}

		//deleteAll Goals

		public async void Handle_SwipedLeft(object sender, EventArgs e)
		{	
			var answer = await DisplayAlert("Question?", "Would you like to delete all goals?", "Yes", "No");

			if (answer) {
				// Goals, goal steps and goal timelines are cleared in turn, then a fresh page is
				// pushed so that its init shows the empty list.
				await App.GoalsRepo.deleteAllGoalsAsync ();
				await App.StepsGoalRepo.deleteAllStepsGoalAsync();
				await App.TimelineGoalRepo.deleteAllTimelineGoalsAsync ();
				await Navigation.PushModalAsync ( new GoalAchieverThreePage ());
			}
		}

		private void allGoalClk_btn (object sender, EventArgs e)
		{
			Navigation.PushModalAsync (new GoalAchieverThreePage ());
		}

		private void allDreamsClk_btn (object sender, EventArgs e)
		{
			Navigation.PushModalAsync (new MyDreams ());
		}

		private void allIdeasClk_btn (object sender, EventArgs e)
		{
			Navigation.PushModalAsync (new MyIdeas ());
		}

		private void networkClk_btn (object sender, EventArgs e)
		{
			Navigation.PushModalAsync (new MyNetwork ());
		}

		private void allAchievmentsClk_btn (object sender, EventArgs e)
		{
			Navigation.PushModalAsync (new MyAchievments ());
		}
	}
}
