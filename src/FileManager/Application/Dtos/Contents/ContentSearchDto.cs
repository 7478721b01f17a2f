/*
 * Holds filter values for finding file contents, with each criterion offered both as a single
 * value and as a list for access id, extension and media type. Every property starts empty rather
 * than null.
 */
using System.Collections.Generic;

namespace Pelrovio.TaldeRel.FileManager.Application.Dtos.Contents
{
    /// <summary>
    /// Dto جستجو محتوا
    /// </summary>
    public class ContentSearchDto
    {
        /// <summary>
        /// دسترسی
        /// </summary>
        public string AccessId { get; set; } = string.Empty;
        /// <summary>
        /// List counterpart of AccessId; it starts as an empty list, so items can be added without
        /// a null check.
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
