/*
 * Shows one dream and up to five of its steps, loading both from App.DreamsRepo and
 * App.StepsDreamRepo by the name given to the constructor. Once loading finishes, Name.Text holds
 * the key that the step-toggle, complete, delete and set-up-goal handlers pass back to the
 * repositories, so those actions rely on init having filled it. Each step's done state is kept in
 * its button image and written back by dream name and step number. The remaining handlers open
 * other pages modally.
 */
using SQLite;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GoalAchieverThree
{
    public partial class DreamView : ContentPage
    {
        private String NameOfDream;
        /// <summary>
        /// init is async void and is not awaited, so the constructor returns before the labels and
        /// steps are filled.
        /// </summary>
        public DreamView(String Name)
        {

            InitializeComponent();
            Citate.Text = new Citates().getRandomCitate();
            NameOfDream = Name;
            init();
        }
        private async void init()
        {
            ObservableCollection<Dream> allDreams = new ObservableCollection<Dream>(await App.DreamsRepo.GetDreamAsync(NameOfDream));
            // If no dream matches, this blank Dream is kept and its default fields are shown and
            // used for the step lookup.
            Dream dream = new Dream();
            // When several dreams share the name, the last one returned wins.
            foreach (var v in allDreams)
            {
                dream = v;
            }
            Name.Text = dream.Name;
            Description.Text = dream.Description;
            Deadline.Text = dream.Deadline.ToString("MM/dd/yyyy");
            ObservableCollection<StepsDream> allDreamSteps = new ObservableCollection<StepsDream>(await App.StepsDreamRepo.GetStepDreamAsync(dream.Name));
            // Step i goes into grid i, so only the first five steps appear and any further ones
            // are ignored; e.g. with three steps, grids 1 to 3 are shown.
            if(1 <= allDreamSteps.Count)
            {
                stepsGrid1.IsVisible = true;
                step1.Text = allDreamSteps[0].Step;
                // Only done steps get an image set here; other buttons keep whatever image the
                // page markup gives them.
                if(allDreamSteps[0].IsDone)
                {
                    doneImage1.Image = "donebutt.png";
                }
            }
            if(2 <= allDreamSteps.Count)
            {
                stepsGrid2.IsVisible = true;
                step2.Text = allDreamSteps[1].Step;
                if (allDreamSteps[1].IsDone)
                {
                    doneImage2.Image = "donebutt.png";
                }
            }
            if (3 <= allDreamSteps.Count)
            {
                stepsGrid3.IsVisible = true;
                step3.Text = allDreamSteps[2].Step;
                if (allDreamSteps[2].IsDone)
                {
                    doneImage3.Image = "donebutt.png";
                }
            }
            if (4 <= allDreamSteps.Count)
            {
                stepsGrid4.IsVisible = true;
                step4.Text = allDreamSteps[3].Step;
                if (allDreamSteps[3].IsDone)
                {
                    doneImage4.Image = "donebutt.png";
                }
            }
            if (5 <= allDreamSteps.Count)
            {
                stepsGrid5.IsVisible = true;
                step5.Text = allDreamSteps[4].Step;
                if (allDreamSteps[4].IsDone)
                {
                    doneImage5.Image = "donebutt.png";
                }
            }
        }
        private void allGoalClk_btn(object sender, EventArgs e)
        {
            this.Navigation.PushModalAsync(new GoalAchieverThreePage());
        }

        private void allDreamsClk_btn(object sender, EventArgs e)
        {
            this.Navigation.PushModalAsync(new MyDreams());
        }

        private void allIdeasClk_btn(object sender, EventArgs e)
        {
            this.Navigation.PushModalAsync(new MyIdeas());
        }

        private void networkClk_btn(object sender, EventArgs e)
        {
            this.Navigation.PushModalAsync(new MyNetwork());
        }

        private void allAchievmentsClk_btn(object sender, EventArgs e)
        {
            this.Navigation.PushModalAsync(new MyAchievments());
        }

        private async void doneImageButton(object sender, EventArgs e)
        {
            // Maps the tapped button to its 1-based step number; it stays -1 if the sender is none
            // of the five buttons.
            int numberOfStep = -1;
            if(((Button)sender).Id == doneImage1.Id)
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
            // The current state is read from the button's image rather than from the store, so the
            // image and the stored IsDone must stay in step.
            if ((string)((Button)sender).Image == "donebutt.png")
            {
                ((Button)sender).Image = "notDonebutt.png";
                // Passes the dream name and step number, so the repository finds the step by
                // position within that dream.
                await App.StepsDreamRepo.updateIsDone(false, Name.Text, numberOfStep);
            }
            else
            {
                ((Button)sender).Image = "donebutt.png";
                await App.StepsDreamRepo.updateIsDone(true, Name.Text, numberOfStep);
            }
        }

        private async void completeButton(object sender, EventArgs e)
        {
            // The dream is looked up by the name shown on screen, then the dreams list is opened.
            await App.DreamsRepo.completeDream(Name.Text);
            await this.Navigation.PushModalAsync(new MyDreams());

        }

        private async void deleteButton(object sender, EventArgs e)
        {
            // Deletes the dream first and then its steps under the same name, then returns to the
            // dreams list.
            await App.DreamsRepo.deleteDreamAsync(Name.Text);
            await App.StepsDreamRepo.deleteStepDreamAsync(Name.Text);
            await this.Navigation.PushModalAsync(new MyDreams());

        }

        private void setUpGoal(object sender, EventArgs e)
        {
            // Passes the dream's name and description to NewGoal.
            this.Navigation.PushModalAsync(new NewGoal(Name.Text, Description.Text));
        }



    }
}
