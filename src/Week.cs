/*
 * Numbering starts at Monday as 0, unlike System.DayOfWeek, where Sunday is 0.
 */
namespace GoalAchieverThree
{
	//convert int to day of week
	public class Week
	{
		public static string getDayString(int id){
			switch (id) {
			case 0:
				return "Monday";
			case 1:
				return "Tuesday";
			case 2:
				return "Wednesday";
			case 3:
				return "Thursday";
			case 4:
				return "Friday";
			case 5:
				return "Saturday";
			// Any other value, such as 6, -1 or 99, gives "Sunday".
			default:
				return "Sunday";
			}
	}
	}
}
