namespace Models
{
    class SetupState
    {
        private bool isDynamicConfigLoaded;
        private bool isRemoteConfigLoaded;

        public bool IsDynamicConfigLoaded
        {
            get { return isDynamicConfigLoaded; }
            set { isDynamicConfigLoaded = value; }
        }

        public bool IsRemoteConfigLoaded
        {
            get { return isRemoteConfigLoaded; }
            set { isRemoteConfigLoaded = value; }
        }
    }
}
