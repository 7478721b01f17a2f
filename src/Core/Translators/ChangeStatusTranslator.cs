/*
 * Extension method that turns a ProjectStatusEnum into its Persian display label, called as for
 * example Accepted.Translate().
 */
using Pelrovio.TaldeRel.Core.Enumeration.Projects;

namespace Pelrovio.TaldeRel.Core.Translators
{
    public static class ChangeStatusTranslator
    {
        public static string Translate(this ProjectStatusEnum projectStatusEnum)
        {
            string status;

            switch (projectStatusEnum)
            {
                case ProjectStatusEnum.None:
                    status = "نامشخص";
                    break;
                case ProjectStatusEnum.Accepted:
                    status = "تایید شده";
                    break;
                case ProjectStatusEnum.Rejected:
                    status = "رد شده";
                    break;
                // Any value not listed above, such as an integer cast to the enum, yields an empty
                // string rather than an exception.
                default:
                    status = string.Empty;
                    break;
            }

            return status;
        }
    }
}
