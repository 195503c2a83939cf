/*
 * Shows the update dialog, then prints its result and both update flags.
 */
using System;
using Genel;

Updater updater = new Updater();
Console.WriteLine($"DialogResult: {updater.ShowDialog()}, NeedUpdates: {updater.NeedUpdates}, UpdateConfirmed: {updater.UpdateConfirmed}");
