/*
 * Subclasses ProgressBar with no added members, so it behaves exactly like ProgressBar.
 */
using Xamarin.Forms;

namespace GoalAchieverThree
{
	public class CustomProgressBar: ProgressBar
	{
		public CustomProgressBar ()
		{
		}
	}

}
