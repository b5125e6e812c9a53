/*
 * Runs the base validation, then fails when any report-mandatory key is missing, whatever the base
 * result.
 */
namespace ZenveNo.Professional.Configuration
{
    public class ConfigValidatorPro : ZenveNo.Installation.Configuration.ConfigValidator
    {
        public override bool Validate()
        {
            bool value = base.Validate();
            if (!string.IsNullOrEmpty(this.ValidateMandatoryConfigEntries(ConfigConstsPro.ReportMandatory))) return false;
            return value;
        }
    }
}
