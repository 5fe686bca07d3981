/*
 * Shows the user's uncompleted dreams in a list under a random quote, and links to the app's other
 * pages. Dreams are read from App.DreamsRepo and wrapped in an observable collection bound to
 * dreamList. Each item gets display strings for its deadline. Tapping an item opens that dream by
 * name, and swiping left can wipe all dreams and their steps.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Xamarin.Forms;

namespace GoalAchieverThree
{
	public partial class MyDreams : ContentPage
	{
		public MyDreams()
		{
			InitializeComponent();
			Citate.Text = new Citates().getRandomCitate ();
			// init is async void and is not awaited, so the constructor returns and the page can
			// show before the list is filled.
			init ();

		}

		public async void init()
		{
			List<Dream> dreams2print = await App.DreamsRepo.GetAllUncompleteDreamsAsync ();
			ObservableCollection<Dream> dreams = new ObservableCollection<Dream> (dreams2print);
			dreamList.ItemsSource = dreams;

			// A deadline on day 5 of month 3 gives DeadlineDayMonth "do 05/03"; the year goes into
			// its own string.
			foreach (Dream dr in dreams) {
				dr.DeadlineDayMonth = "do "+dr.Deadline.ToString ("dd/MM");
				dr.DeadlineYear = dr.Deadline.ToString("yyyy");

			}
		
		}

		void addButton_Clicked(object sender, EventArgs e)
		{
			Navigation.PushModalAsync(new NewDream());
		}



		void allGoalClk_btn(object sender, EventArgs e)
		{
			Navigation.PushModalAsync(new GoalAchieverThreePage());
		}

		void allDreamsClk_btn(object sender, EventArgs e)
		{
			Navigation.PushModalAsync(new MyDreams());
		}

		void allIdeasClk_btn(object sender, EventArgs e)
		{
			Navigation.PushModalAsync(new MyIdeas());
		}

		void networkClk_btn(object sender, EventArgs e)
		{
			Navigation.PushModalAsync(new MyNetwork());
		}

		void allAchievmentsClk_btn(object sender, EventArgs e)
		{
			Navigation.PushModalAsync(new MyAchievments());
		}

		void Handle_ItemTapped(object sender, Xamarin.Forms.ItemTappedEventArgs e)
		{
			Dream dr = ((ListView)sender).SelectedItem as Dream;
			Navigation.PushModalAsync(new DreamView(dr.Name));
		}


		public async void Handle_SwipedLeft(object sender, System.EventArgs e)
		{
			bool answer = await DisplayAlert("Question?", "Would you like to delete all dreams?", "Yes", "No");
			if (answer){
				// Dreams and their steps are stored separately, so both repositories are cleared.
				// A new MyDreams page then shows the emptied list.
				await App.DreamsRepo.deleteAllDreamsAsync();
				await App.StepsDreamRepo.deleteAllStepDreamsAsync();
				await Navigation.PushModalAsync(new MyDreams());
			}
		}




	}
}
