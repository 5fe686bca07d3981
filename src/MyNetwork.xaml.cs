/*
 * Shows a random quote and offers only navigation buttons to the app's other pages; it loads no
 * data.
 */
using System;
using Xamarin.Forms;


namespace GoalAchieverThree
{
	public partial class MyNetwork : ContentPage
	{
		public MyNetwork()
		{
			InitializeComponent();
			Citate.Text =  new Citates().getRandomCitate ();




		}

		/// <summary>
		/// Each handler pushes a new page modally without awaiting, so pages stack on each other
		/// rather than replace one another.
		/// </summary>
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
