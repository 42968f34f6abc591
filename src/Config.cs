/*
 * Shared enums for effects, animation kinds, sound buttons, directions and power types. PlayFx and
 * animType pair the same numbers with parallel names from 6 upward, such as STAR 6 and
 * TREASURECOLLECTED 14. Gravity and Check list the same four directions.
 */
using UnityEngine;

public enum PlayFx
{
    MATCHFX = 0,
    SPECIALMATCH = 1,
    SWITCHFX = 2,
    DROPFX = 3,
    BADMOVEFX = 4,
    ARROWFX = 5,
    STAR = 6,
    RAINBOW = 7,
    GAMEOVER = 8,
    ROCKP = 9,
    LOCKP = 10,
    ICEP = 11,
    SHADEDP = 12,
    CONVERTSPEC = 13,
    TREASURECOLLECTED = 14
}
public enum animType
{
    GLOBALDESTROY = 0,
    NOMOREMOVES = 1,
    ARROWH = 2,
    ARROWV = 3,
    ARROWVH = 4,
    ARROWTX = 5,
    STAR = 6,
    RAINBOW = 7,
    BOMB = 8,
    ROCKHIT = 9,
    LOCKHIT = 10,
    ICEHIT = 11,
    SHADEHIT = 12,
    CONVERTSPEC = 13,
    TREASURECOLLECTED = 14
}
public enum soundButtonType
{
    FX_ON = 0,
    FX_OFF = 1,
    MUSIC_ON = 2,
    MUSIC_OFF = 3
}
public enum Gravity
{
    UP,
    DOWN,
    LEFT,
    RIGHT
}
public enum Check
{
    UP,
    DOWN,
    LEFT,
    RIGHT
}

public enum PowerType
{
    NONE,
    POWH,
    POWV,
    POWT,
    POW5,
    POW6
}
