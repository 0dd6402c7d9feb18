namespace ValdeNo
{
    public partial class Words
    {
    }
}
