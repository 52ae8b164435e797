/*
 * Exception thrown by AppConfig.Load when a file's root, application name or version does not
 * match, with a localized message built from the application name.
 */
using CYDETOR.Localization;
using CYDETOR.Application;

namespace CYDETOR.Configuration
{
	public class InvalidAppConfigFileException : AppException
	{
		public InvalidAppConfigFileException(string applicationName)
			:base(Localizer.GetString(AppConfigStringId.InvalidConfigurationFile, applicationName))
		{
		}
	}
}
