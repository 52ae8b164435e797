/*
 * Race shapes; the import form drops RaceId and carries only Code and Description.
 */
namespace TelroNex.Payroll.Migration.Models
{
    public class RaceSelectionModel
    {
        public string RaceId { get; set; }
        public string Code { get; set; }
        public string Description { get; set; }
    }

    public class ImportRaceModel
    {
        public string Code { get; set; }
        public string Description { get; set; }
    }
}
