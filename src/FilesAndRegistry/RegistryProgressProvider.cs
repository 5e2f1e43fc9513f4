/*
 * Declares the delegate signature for handlers that receive registry progress events.
 */
using System;
using Microsoft.Win32;

namespace FilesAndRegistry
{
	public delegate void RegistryProgressEventHandler(Object source, RegistryProgressEventArgs e);
}
