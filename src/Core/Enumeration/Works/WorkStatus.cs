/*
 * Names a work's review stages, from image and data entry through review and access level to final
 * confirmation, plus rejections.
 */
namespace Pelrovio.TaldeRel.Core.Enumeration.Works;

/// <summary>
/// مراحل ایجاد سبش
/// </summary>
public enum WorkStatus
{
    None,
    InsertImage,
    DataChecking,
    InsertingData,
    RejectedToInsertImage,
    ConfirmInsertedData,
    ReviewData,
    RejectToInsertingData,
    ReviewSuspiciousData,
    RejectToReviewData,
    ConfirmSuspiciousData,
    SetAccessLevel,
    FinalConfirm,
    Confirmed,
    Returned
}
