/*
 * Loads the completed goals and dreams and lights up to three stars per category, at 1, 10 and 100
 * completions. Each category label is set to the next target. init runs unawaited from the
 * constructor, so the stars appear once both queries return.
 */
using SQLite;
using System;
using System.Collections.ObjectModel;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GoalAchieverThree
{
	public partial class MyAchievments : ContentPage
	{
		public MyAchievments()
		{
			InitializeComponent();
			Citate.Text = new Citates().getRandomCitate();
			init();
		}
		async void init()
		{
			var completeGoals = await App.GoalsRepo.GetAllCompleteGoalAsync();
			var goals = new ObservableCollection<Goal>(completeGoals);
   			var completeDreams = await App.DreamsRepo.GetAllCompleteDreamsAsync();
			var dreams = new ObservableCollection<Dream>(completeDreams);
			// Tiers are checked in rising order, so a higher tier overwrites the label. For
			// example, 12 goals light stars 1 and 2 and show "complete 100 goals"; at 100 the
			// label keeps that text.
			if (goals.Count >= 1)
			{
				firstGoalAchiev.Text = "complete 10 goals";
				firstGoalImage1.Source = "staron.png";
			}
			if (goals.Count >= 10)
			{
				firstGoalAchiev.Text = "complete 100 goals";
				firstGoalImage2.Source = "staron.png";
			}
			if (goals.Count >= 100)
			{				
				firstGoalImage3.Source = "staron.png";
			}

			// Dreams use the same three tiers, counted separately from goals.
			if (dreams.Count >= 1)
			{
				firstDreamAchiev.Text = "make 10 dream come true";
				firstDreamsImage1.Source = "staron.png";
			}
			if (dreams.Count >= 10)
			{
				firstDreamAchiev.Text = "make 100 dream come true";
				firstDreamsImage2.Source = "staron.png";
			}
			if (dreams.Count >= 100)
			{				
				firstDreamsImage3.Source = "staron.png";
			}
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
	}
}
