/*
 * Lists four sections, whose members get implicit values zero to three in declared order.
 */
namespace ZendaLio.Portable.ViewModels.TELVIDOR
{
    public enum TELVIDORSection
    {
        validationDetails, password, phoneNumber, oneTimePassword
    }
}
