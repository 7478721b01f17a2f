namespace Pelrovio.TaldeRel.Treasury.Application.Dtos.Documents
{
    /// <summary>
    /// dto جستجو اسناد
    /// </summary>
    public class DocumentSearchDto
    {
        /// <summary>
        /// دسترسی شناسه های 
        /// </summary>
        public List<string> AccessIds { get; set; } = new List<string>();
        /// <summary>
        /// نام فایل
        /// </summary>
        public string FileName { get; set; } = string.Empty;
        /// <summary>
        /// فرمت فایل
        /// </summary>
        public string FileExtension { get; set; } = string.Empty;
        /// <summary>
        /// لیست فرمت ها
        /// </summary>
        public List<string> FileExtensions { get; set; } = new List<string>();
        /// <summary>
        /// تایپ مدیا
        /// </summary>
        public string ContentType { get; set; } = string.Empty;
        /// <summary>
        /// لیست تایپ های مدیا
        /// </summary>
        public List<string> ContentTypes { get; set; } = new List<string>();
    }
}
