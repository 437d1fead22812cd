namespace Now.Entities
{
    /// <summary>
    /// The user data of the forms-auth ticket, written as JSON at sign-in.
    /// </summary>
    public class DashboardsUserLoginData
    {
        public string UserName { get; set; }
        public int[] Permissions { get; set; }
    }
}
