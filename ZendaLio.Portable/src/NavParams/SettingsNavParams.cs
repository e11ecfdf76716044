/*
 * Carries one flag, LockerEnabled, as the settings navigation parameter.
 */
namespace ZendaLio.Portable.NavParams
{
	public record SettingsNavParams : INavParams
	{
		public bool LockerEnabled { get; init; }
	}
}
