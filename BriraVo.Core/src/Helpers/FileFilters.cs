/*
 * Filter strings for file dialogs, written as description|pattern with several patterns separated
 * by semicolons.
 */
namespace BriraVo.Core.Helpers
{
    public static class FileFilters
    {
        public static string CSVFiles => "CSV files |*.csv";

        public static string ImageFiles => "Image files (*.jpg, *.jpeg, *.jpe, *.jfif, *.png) | *.jpg; *.jpeg; *.jpe; *.jfif; *.png";
    }
}
