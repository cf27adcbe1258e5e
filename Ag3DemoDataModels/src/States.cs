namespace Ag3DemoDataModels
{
    /// <summary>
    /// One entry of the profile page's states list.
    /// </summary>
    public class States
    {
        public string Abbreviation { get; set; }
        public string StateName { get; set; }
    }
}
