namespace BriraLin.RAC.DeductionCalculators.ZhuangShiCalculators
{
}
