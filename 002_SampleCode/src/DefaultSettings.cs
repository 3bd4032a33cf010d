namespace SampleCode
{
    /// <summary>The app id and token that every sample page gives its map.</summary>
    public static class DefaultSettings
    {
        public static string GetAppID()
        {
            return "YOUR_APP_ID";
        }

        public static string GetToken()
        {
            return "YOUR_APP_TOKEN";
        }
    }
}
