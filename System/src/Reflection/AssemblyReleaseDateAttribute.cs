namespace System.Reflection
{
    /// <summary>
    /// Gives the release date of an assembly, as AssemblyAttibuteManager.AssemblyReleaseDate
    /// shows it.
    /// </summary>
    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = false)]
    public sealed class AssemblyReleaseDateAttribute : Attribute
    {
        private readonly string releaseDate;

        public AssemblyReleaseDateAttribute(string releaseDate)
        {
            this.releaseDate = releaseDate;
        }

        public string ReleaseDate
        {
            get { return releaseDate; }
        }
    }
}
