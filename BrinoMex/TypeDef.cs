/*
 * Lists nine kinds, numbered zero to eight in order; inserting a member shifts later values.
 */
namespace BrinoMex
{
    enum TypeDef
    {
        USB,
        ATA,
        NVME,
        SD,
        ESD,
        HYSD,
        PhisonSD,
        NVME_JM,
        NVME_ASMedia
    }
}
