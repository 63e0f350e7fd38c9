/*
 * Declares five enums of question type codes with no logic; each member's integer value is its
 * position in its declaration, counting from zero.
 */
using UnityEngine;

public enum SQTranslationType
{
    tra11,
    tra12,
    tra21,
    tra22,
    tra31,
    tra32,
    tra41,
    tra42,
    tra43,
    tra44,
    tra51,
    tra52,

}


public enum SQDavidType
{
    y11,
    y121,
    y122,
    y131,
    y132,
    y141,
    y142,
    y151,
    y161,
    y171,

    /// <summary>
    /// These three come after y171, so y152 is numbered after y171 rather than next to y151;
    /// inserting or moving members renumbers every member after them.
    /// </summary>
    y152,
    y162,
    y172,

    y21,
    y221,
    y222,
    y231,
    y232,
    y241,
    y242,
    y251,
    y252,

    y41,
    y431,
    y432,
    y433,
    y441,
    y442,
    y443,
    y444,
    y45,
    y46,
    y471,
    y472,

    y811,
    y812,

    y91,
    y92,
    y93,

    y101,
    y102,
    y103,

    y1111,
    y1112,
    y1121,
    y1122,
    y113,


    y18,
    y19,

    c1,
    c2,

    c31,
    c32,

    c411,
    c412,
    c421,
    c422

}

public enum SQTextType
{


    t1,
    t2,
    t3,

    t41,
    t42,
    t43,
    t44,

    t5,
    t6,

    t71,
    t72,
    t73,
    t74,
    t75,
    t76,
    t77,
    t78,

    t81,
    t82,
    t83,
    t84,

    t91,
    t92,
    t93,
    t94,

    t951,
    t952,

    t961,
    t962,
    t963,
    t964


}

/// <summary>
/// m0 is 0, which is also the value of an unset field of this type.
/// </summary>
public enum SQMemoryType
{
    m0,
    m1,
    m2,
    m3,
    m4
}

public enum SQBalanceType
{
    b0,
    b1,
    b2,
    b3,
}
