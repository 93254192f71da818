namespace ZallaNia
{
    public partial class DalvaVelClient : IDalvaVelClient
    {
    }
}
