/// <summary>
/// The analytics category, action and label strings that RateScript logs.
/// </summary>
public static class Constants
{
	public const string GA_CATEGORY_FEEDBACK = "Feedback";
	public const string GA_ACTION_NOTNOW = "Not Now";
	public const string GA_ACTION_RATE = "Rate";
	public const string GA_LABEL_NO_FEEDBACK = "No Feedback";
	public const string GA_LABEL_EMAIL = "Email";
	public const string GA_LABEL_STORE = "Store";
}
