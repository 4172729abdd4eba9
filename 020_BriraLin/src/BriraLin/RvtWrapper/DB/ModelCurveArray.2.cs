namespace BriraLin.RvtWrapper.DB
{
}
