namespace SimpleMP3Cutter.Properties
{
    internal sealed partial class Settings
    {
        /// <summary>
        /// Mono's settings provider writes a setting that was not changed in this run as an empty value;
        /// each setting is assigned its own value first, so every one keeps it.
        /// </summary>
        public override void Save()
        {
            foreach (global::System.Configuration.SettingsProperty p in Properties)
                this[p.Name] = this[p.Name];
            base.Save();
        }
    }
}
