/*
 * The two login types that IUserLogin can report.
 */
namespace PriveZa.UserLogin
{
    public enum UserLoginTypes
    {
        Facebook,
        Anonymous,
    }        
}
