/*
 * Five error categories with fixed numeric values from 0 to 4.
 */
namespace FenriVo.Database
{
    public enum DBErrorType
    {
        CustomErrorMessage = 0,
        Unknown = 1,
        PK = 2,
        FK = 3,
        ServerPrincipalAlreadyExists = 4
    }
}
