/*
 * Form for creating a dream with up to five optional steps. startDreamingButton checks the name
 * and saves a Dream marked incomplete. It then saves each visible, non-empty step field as a
 * StepsDream, linked to the dream by its name and numbered by the field's position, and finally
 * opens MyDreams. The other handlers only navigate.
 */
using System;
using Xamarin.Forms;

namespace GoalAchieverThree
{
	public partial class NewDream : ContentPage
	{


		public NewDream()
		{
			InitializeComponent();
			Citate.Text = new Citates().getRandomCitate ();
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


		public async void startDreamingButton(object sender, EventArgs e)
		{
			// Without a name nothing is saved and an alert asks for one. The dream name is also
			// the link its steps carry.
			if(Name.Text != null && Name.Text != "")
			{
				
				Dream dream = new Dream{ Name = Name.Text, 
					Description = Description.Text, 
					Deadline = Deadline.Date, complete = 0};
				
				
				await App.DreamsRepo.AddNewDreamAsync (dream);
				// This one StepsDream instance is refilled and passed to the repository for each
				// step in turn.
				StepsDream stepDream = new StepsDream ();

				if(steps1.IsVisible && steps1.Text!="")
				{
					stepDream.DreamName = dream.Name;
					stepDream.Step = steps1.Text;
					stepDream.IsDone = false;
					// OrderNumber follows the field, not how many steps were saved. Filling only
					// steps1 and steps3 gives orders 1 and 3.
					stepDream.OrderNumber = 1;
					await App.StepsDreamRepo.AddNewStepDreamAsync(stepDream);

				}

				if(steps2.IsVisible && steps2.Text !="")
				{
					stepDream.DreamName = dream.Name;
					stepDream.Step = steps2.Text;
					stepDream.IsDone = false;
					stepDream.OrderNumber = 2;
					await App.StepsDreamRepo.AddNewStepDreamAsync(stepDream);
				}

				if(steps3.IsVisible && steps3.Text !="")
				{
					stepDream.DreamName = dream.Name;
					stepDream.Step = steps3.Text;
					stepDream.IsDone = false;
					stepDream.OrderNumber = 3;
					await App.StepsDreamRepo.AddNewStepDreamAsync(stepDream);
				}

				if(steps4.IsVisible && steps4.Text !="")
				{
					stepDream.DreamName = dream.Name;
					stepDream.Step = steps4.Text;
					stepDream.IsDone = false;
					stepDream.OrderNumber = 4;
					await App.StepsDreamRepo.AddNewStepDreamAsync(stepDream);
				}

				if(steps5.IsVisible && steps5.Text !="")
				{
					stepDream.DreamName = dream.Name;
					stepDream.Step = steps5.Text;
					stepDream.IsDone = false;
					stepDream.OrderNumber = 5;
					await App.StepsDreamRepo.AddNewStepDreamAsync(stepDream);
				}






				await Navigation.PushModalAsync(new MyDreams());


			}
			else
			{
				await DisplayAlert("Alert", "Enter name of dream", "OK");
			}
		

		}



	}


	/// <summary>
	/// Adds no members, so it behaves exactly as Button.
	/// </summary>
	public class CustomButton : Button
	{
		
	}

}
