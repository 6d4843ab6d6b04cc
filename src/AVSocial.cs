/// <summary>
/// The studio's social code: sign-in and sharing.
/// </summary>
namespace AVSocial
{
}
