using Pelrovio.TaldeRel.Core.Enumeration.Works;

namespace Pelrovio.TaldeRel.Treasury.Application.Dtos.Documents
{
    /// <summary>
    /// dto آدرس نسخه سند
    /// </summary>
    public class URLDto
    {
        /// <summary>
        /// شناسه
        /// </summary>
        public Guid Id { get; set; }

        /// <summary>
        /// آدرس
        /// </summary>
        public string SrcURL { get; set; } = string.Empty;
        /// <summary>
        /// آدرس فیزیکی سند
        /// </summary>
        public string PhysicalPath { get; set; } = string.Empty;
        /// <summary>
        /// نام سند
        /// </summary>
        public string FileName { get; set; } = string.Empty;
        /// <summary>
        /// فرمت فایل
        /// </summary>
        public string FileExtension { get; set; } = string.Empty;
        /// <summary>
        /// تایپ مدیا
        /// </summary>
        public string ContentType { get; set; } = string.Empty;
        /// <summary>
        /// استاتوس پردازش عملیات
        /// </summary>
        public bool ProcessIsSuccussed { get; set; }
        /// <summary>
        /// پیام پردازش سند
        /// </summary>
        public string Messages { get; set; }
        /// <summary>
        /// حجم فایل
        /// </summary>
        public long FileSize { get; set; }
        
       

        /// <summary>
        /// نوع سند
        /// </summary>
        public DocumentTypeEnum DocumentType { get; set; } 
    }
}
