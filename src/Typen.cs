/*
 * Declares enumerations for component, weapon and special-module kinds; UI uses WaffenTyp and
 * SpezialTyp for lookups.
 */
using UnityEngine;

public enum KomponenteTyp
{
    Schild,
    Generator,
    Batterie,
    Panzerung
}

public enum WaffenTyp
{
    KleinWaffe,
    GrossWaffe,
    Laser,
    LaserGross,
    Rakete,
}

public enum SpezialTyp
{
    Reparatur,
    Batterie,
    Munition,
    Schild,
    SchildReg
}
