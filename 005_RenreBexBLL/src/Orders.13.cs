namespace RenreBex.BLL
{
    public partial class Orders
    {
    }
}
