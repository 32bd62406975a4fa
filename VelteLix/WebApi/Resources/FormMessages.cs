namespace VelteLix.GIS.WebApi.Resources
{
    /// <summary>
    /// {0} is the name of the entity; {1}, in the failures, the error's message.
    /// </summary>
    public static class FormMessages
    {
        public const string PostSuccess = "The {0} was created.";
        public const string PostFailure = "The {0} could not be created: {1}";
        public const string PutSuccess = "The {0} was saved.";
        public const string PutFailure = "The {0} could not be saved: {1}";
        public const string DeleteSuccess = "The {0} was deleted.";
        public const string DeleteFailure = "The {0} could not be deleted: {1}";
    }
}
