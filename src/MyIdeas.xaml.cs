/*
 * Keeps a single free-text idea note. When the page opens, the first stored idea's description
 * fills the Description field if it is not blank. Every navigation button first saves the field:
 * it deletes all ideas, stores the current text as one new Idea, then pushes the chosen page
 * modally. Because of this order, the store is left holding only the text that was last shown.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Xamarin.Forms;

namespace GoalAchieverThree
{
	public partial class MyIdeas : ContentPage
	{
		public MyIdeas()
		{
			InitializeComponent();
			Citate.Text =  new Citates().getRandomCitate ();
			init ();
		}


		async void init()
		{
			List<Idea> allIdeas = await App.IdeasRepo.GetAllIdeasAsync ();

			ObservableCollection<Idea> ideas = new ObservableCollection<Idea> (allIdeas);
			// An empty store or a blank first description leaves the field as it is.
			if (  (ideas != null )&& ideas.Count != 0 && ideas[0].Description != "")
			{
			Description.Text = ideas [0].Description;

			}



		}
		async void allGoalClk_btn(object sender, EventArgs e)
		{
			
			Idea i = new Idea();
			i.Description = Description.Text;
			// Deleting before adding keeps the note to one record. The page switch waits until
			// both writes have finished.
			await App.IdeasRepo.deleteAllIdeasAsync();
			await App.IdeasRepo.AddNewIdeaAsync(i);
			await Navigation.PushModalAsync(new GoalAchieverThreePage());

		}

		async void allDreamsClk_btn(object sender, EventArgs e)
		{	
			Idea i = new Idea();
			i.Description = Description.Text;
			await App.IdeasRepo.deleteAllIdeasAsync();
			await App.IdeasRepo.AddNewIdeaAsync(i);

			await Navigation.PushModalAsync(new MyDreams());
		}

		async void allIdeasClk_btn(object sender, EventArgs e)
		{	
			Idea i = new Idea();
			i.Description = Description.Text;
			await App.IdeasRepo.deleteAllIdeasAsync();
			await App.IdeasRepo.AddNewIdeaAsync(i);
			await Navigation.PushModalAsync(new MyIdeas());
		}

		async void networkClk_btn(object sender, EventArgs e)
		{
			Idea i = new Idea();
			i.Description = Description.Text;
			await App.IdeasRepo.deleteAllIdeasAsync();
			await App.IdeasRepo.AddNewIdeaAsync(i);
			await Navigation.PushModalAsync(new MyNetwork());
		}

		async void allAchievmentsClk_btn(object sender, EventArgs e)
		{
			Idea i = new Idea();
			i.Description = Description.Text;
			await App.IdeasRepo.deleteAllIdeasAsync();
			await App.IdeasRepo.AddNewIdeaAsync(i);
			await Navigation.PushModalAsync(new MyAchievments());
		}

	}
}
