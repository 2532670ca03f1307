/*
 * Holds a user name and password as plain, settable strings.
 */
namespace Zeitplaner.Business.ZplOnline
{
	public interface ILogin
	{
		string UserName { get; set; }
		string Password { get; set; }
	}
}
