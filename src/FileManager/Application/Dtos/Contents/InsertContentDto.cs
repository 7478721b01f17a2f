/*
 * Describes a new file content to upload: its bytes, name, extension, media type, size, Alt text
 * and IsWorkItem flag. This is the same object that ContentService.Insert serializes into its JSON
 * body. Validate collects every problem into one ResponseDto instead of stopping at the first.
 */
using Pelrovio.Library.Dtos.Response;
using Pelrovio.Library.Tools.Tokens;
using System.Net;

namespace Pelrovio.TaldeRel.FileManager.Application.Dtos.Contents
{
    /// <summary>
    /// Dto درج محتوای فایل
    /// </summary>
    public class InsertContentDto
    {
        /// <summary>
        /// اطلاعات تکمیلی
        /// </summary>
        public string? Alt { get; set; }

        /// <summary>
        /// Sent unchanged in the JSON body; Validate places no rule on it.
        /// </summary>
        public bool IsWorkItem { get; set; }
        /// <summary>
        /// سورس 
        /// </summary>
        public byte[] Src { get; set; } = Array.Empty<byte>();
        /// <summary>
        /// نام فایل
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
        /// حجم فایل
        /// </summary>
        public long FileSize { get; set; } = 0;

        /// <summary>
        /// اعتبار سنجی مودل درج
        /// </summary>
        /// <returns>نتیجه اعتبار سنجی</returns>
        public ResponseDto Validate()
        {
            ResponseDto resultValidate = new ResponseDto();
            #region check image properties file
            if (ArrayHelper.IsNullOrEmpty(Src))
            {
                resultValidate.Messages.Add("فایل نباید خالی باشد");
                resultValidate.HttpStatusCode = HttpStatusCode.BadRequest;
            }
            if (string.IsNullOrEmpty(FileName))
            {
                resultValidate.Messages.Add("نام فایل نباید خالی باشد");
                resultValidate.HttpStatusCode = HttpStatusCode.BadRequest;
            }

            if (string.IsNullOrEmpty(FileExtension))
            {
                resultValidate.Messages.Add("فرمت فایل نمی‌تواند خالی باشد");
                resultValidate.HttpStatusCode = HttpStatusCode.BadRequest;
            }

            if (string.IsNullOrEmpty(ContentType))
            {
                resultValidate.Messages.Add("نوع فایل نمی‌تواند خالی باشد");
                resultValidate.HttpStatusCode = HttpStatusCode.BadRequest;
            }

            // Only a size of exactly 0 fails, and FileSize is not compared with the length of Src;
            // because the default is 0, an unset size is caught here.
            if (FileSize == 0)
            {
                resultValidate.Messages.Add("حجم فایل نمی‌تواند صفر باشد");
                resultValidate.HttpStatusCode = HttpStatusCode.BadRequest;
            }

            #endregion

            // Example: Src of 10 bytes, FileName "x.png", FileExtension "png", ContentType
            // "image/png" and FileSize left at 0 gives one message and BadRequest.
            return resultValidate;

        }
    }
}
