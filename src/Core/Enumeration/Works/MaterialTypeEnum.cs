/*
 * Names the medium: color, black-and-white or slide film per format (110, 120, 126, 135, flat), or
 * digital or picture.
 */
namespace Pelrovio.TaldeRel.Core.Enumeration.Works;

/// <summary>
/// گونه متریال ایجاد سنده
/// </summary>
public enum MaterialTypeEnum
{
    None,
    Color110,
    BW110,
    Slide110,
    Color120,
    BW120,
    Slide120,
    Color126,
    BW126,
    Slide126,
    Color135,
    BW135,
    Slide135,
    ColorFlat,
    BWFlat,
    SlideFlat,
    Digital,
    Picture
}
