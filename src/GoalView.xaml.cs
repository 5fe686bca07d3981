/*
 * Shows one goal chosen by name, with its steps and timeline, and lets the user tick steps done,
 * complete the goal or delete it. It loads the goal, its steps and its timeline entries from the
 * app-wide repositories and fills fixed label and button slots. The constructor starts init
 * without awaiting it, so numberOfSteps and numberOfDoneSteps are filled only once those loads
 * finish. doneImageButton then adjusts them on each tap and writes the resulting share of done
 * steps back. The bottom buttons open other pages modally.
 */
using SQLite;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GoalAchieverThree
{
	public partial class GoalView : ContentPage
	{
		/// <summary>
		/// Key for the goal lookup and the percent update, fixed at construction.
		/// </summary>
		private string NameOfGoal;
		/// <summary>
		/// Counts set in init from the loaded steps and changed by each done toggle; their ratio is
		/// the stored goal percent.
		/// </summary>
		private int numberOfSteps;
		private int numberOfDoneSteps;
        


		public GoalView(string Name)
		{
			InitializeComponent();
			NameOfGoal = Name;
			// Not awaited: the page appears before the data arrives, and the labels fill in when
			// init resumes.
			init(); 
			Citate.Text = new Citates().getRandomCitate();
		}
		public async void init()
		{
			var goal = await App.GoalsRepo.GetGoalAsync(NameOfGoal);
			var goals = new ObservableCollection<Goal>(goal);
			Goal focusGoal = new Goal();
			// Keeps the last returned goal; if the query returns nothing, focusGoal stays a
			// freshly constructed Goal.
			foreach (var item in goals)
			{
				focusGoal = item;
			}
			Name.Text = focusGoal.Name;
			Description.Text = focusGoal.Description;
			Deadline.Text = focusGoal.Deadline.ToString("MM/dd/yyyy");
			Motivation.Text = focusGoal.Motivation;
			// Steps and timeline are queried by the loaded goal's name, not by NameOfGoal.
			var steps = await App.StepsGoalRepo.GetStepGoalAsync(focusGoal.Name);
			var thisSteps = new ObservableCollection<StepsGoal>(steps);
			numberOfSteps = thisSteps.Count;
			numberOfDoneSteps = 0;
			foreach (var item in thisSteps)
			{
				if(item.IsDone)
				    numberOfDoneSteps++;
			}

			// Only five step rows exist, so steps beyond the fifth count toward numberOfSteps but
			// are not shown. Slot n shows index n-1, which is the step number doneImageButton
			// sends.
			if (1 <= thisSteps.Count)
			{
				stepsGrid1.IsVisible = true;
				step1.Text = thisSteps[0].Step;
				if(thisSteps[0].IsDone)
					doneImage1.Image = "donebutt.png";		
			}
			if (2 <= thisSteps.Count)
			{
				stepsGrid2.IsVisible = true;
				step2.Text = thisSteps[1].Step;
				if (thisSteps[1].IsDone)
					doneImage2.Image = "donebutt.png";		
			}
			if (3 <= thisSteps.Count)
			{
				stepsGrid3.IsVisible = true;
				step3.Text = thisSteps[2].Step;
				if (thisSteps[2].IsDone)
					doneImage3.Image = "donebutt.png";		
			}
			if (4 <= thisSteps.Count)
			{
				stepsGrid4.IsVisible = true;
				step4.Text = thisSteps[3].Step;
				if (thisSteps[3].IsDone)
					doneImage4.Image = "donebutt.png";		
			}
			if (5 <= thisSteps.Count)
			{
				stepsGrid5.IsVisible = true;
				step5.Text = thisSteps[4].Step;
				if (thisSteps[4].IsDone)
				    doneImage5.Image = "donebutt.png";		
			}
								
			var timeArray = await App.TimelineGoalRepo.GetTimelineGoalAsync(focusGoal.Name);
			var timeLine = new ObservableCollection<TimelineGoal>(timeArray);
			
			// Up to seven timeline entries are shown as "Day - Time"; any further entries are
			// ignored.
			if (1 <= timeLine.Count)
			{
				timelineLabel1.IsVisible = true;
				timelineLabel1.Text = timeLine[0].Day + " - " + timeLine[0].Time;
			}
			if (2 <= timeLine.Count)
			{
				timelineLabel2.IsVisible = true;
				timelineLabel2.Text = timeLine[1].Day + " - " + timeLine[1].Time;
			}
			if (3 <= timeLine.Count)
			{
				timelineLabel3.IsVisible = true;
				timelineLabel3.Text = timeLine[2].Day + " - " + timeLine[2].Time;
			}
			if (4 <= timeLine.Count)
			{
				timelineLabel4.IsVisible = true;
				timelineLabel4.Text = timeLine[3].Day + " - " + timeLine[3].Time;
			}
			if (5 <= timeLine.Count)
			{
				timelineLabel5.IsVisible = true;
				timelineLabel5.Text = timeLine[4].Day + " - " + timeLine[4].Time;
			}
			if (6 <= timeLine.Count)
			{
				timelineLabel6.IsVisible = true;
				timelineLabel6.Text = timeLine[5].Day + " - " + timeLine[5].Time;
			}
			if (7 <= timeLine.Count)
			{
				timelineLabel7.IsVisible = true;
				timelineLabel7.Text = timeLine[6].Day + " - " + timeLine[6].Time;
			}

		}

		/// <summary>
		/// Each navigation handler pushes a new page instance modally without awaiting it.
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

		/// <summary>
		/// The cast assumes this handler is attached only to Buttons.
		/// </summary>
		async void doneImageButton(object sender, EventArgs e)
		{
			// Stays -1 if the sender is none of the five done buttons.
			int numberOfStep = -1;
			if (((Button)sender).Id == doneImage1.Id)
			{
				numberOfStep = 1;
			}
			if (((Button)sender).Id == doneImage2.Id)
			{
				numberOfStep = 2;
			}
			if (((Button)sender).Id == doneImage3.Id)
			{
				numberOfStep = 3;
			}
			if (((Button)sender).Id == doneImage4.Id)
			{
				numberOfStep = 4;
			}
			if (((Button)sender).Id == doneImage5.Id)
			{
				numberOfStep = 5;
			}
			// The button's current image holds the step's state, and a tap flips it. For example,
			// with 4 steps and 2 done, tapping a done step gives 1/4 = 0.25.
			if( (string)((Button)sender).Image == "donebutt.png" )
			{
				((Button)sender).Image = "notDonebutt.png";
				numberOfDoneSteps--;
                double goalPercent = (double)numberOfDoneSteps / numberOfSteps;
				// The percent is written before the step flag, and both writes use the counters
				// kept since init.
				await App.GoalsRepo.updatePercent(goalPercent, NameOfGoal);
                await App.StepsGoalRepo.updateIsDone(false, Name.Text, numberOfStep);
			}
			else
			{
				((Button)sender).Image = "donebutt.png";
				numberOfDoneSteps++;
				double goalPercent = (double)numberOfDoneSteps / numberOfSteps;
				await App.GoalsRepo.updatePercent(goalPercent, NameOfGoal);
                await App.StepsGoalRepo.updateIsDone(true, Name.Text, numberOfStep);
			}
		}

        async void completeButton(object sender, EventArgs e)
        {
            await App.GoalsRepo.completeGoal(Name.Text);
            await Navigation.PushModalAsync(new GoalAchieverThreePage());
        }

		/// <summary>
		/// Removes the goal, then its steps and timeline rows under the displayed name, then
		/// returns to the goal list.
		/// </summary>
		async void deleteButton(object sender, EventArgs e)
        {
            await App.GoalsRepo.deleteGoalAsync(Name.Text);
            await App.StepsGoalRepo.deleteStepsGoalAsync(Name.Text);
            await App.TimelineGoalRepo.deleteTimelineGoalAsync(Name.Text);
            await Navigation.PushModalAsync(new GoalAchieverThreePage());
        }
	}
}
