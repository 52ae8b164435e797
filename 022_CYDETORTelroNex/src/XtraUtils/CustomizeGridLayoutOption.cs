namespace CYDETOR.TelroNex.XtraUtils
{
    /// <summary>
    /// What a CustomizeGridLayout adds to its grid's column menu: everything (Default), or no Print
    /// Grid command (NoReport, for a grid the form prints through its own report).
    /// </summary>
    public enum CustomizeGridLayoutOption
    {
        Default,
        NoReport
    }
}
