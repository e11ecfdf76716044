/*
 * Adds no members to ContentNavParams, but record equality still tells the two types apart.
 */
namespace ZendaLio.Portable.NavParams;

public record AppDetailsNavParams : ContentNavParams;
