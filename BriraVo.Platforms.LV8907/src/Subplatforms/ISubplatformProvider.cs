/*
 * Contract for supplying subplatform configuration entries and preparing a chosen one, with
 * PrepareConfiguration reporting success or failure as a bool.
 */
using System.Collections.Generic;
using BriraVo.Platforms.LV8907.Data;
using Subplats = BriraVo.Platforms.LV8907.Data.SubmoduleConfiguration;

namespace BriraVo.Platforms.LV8907.Subplatforms
{
	public interface ISubplatformProvider
	{
		IEnumerable<Subplats.SubplatformConfigurationData> GetSubplatformsData();
		bool PrepareConfiguration(Subplats.SubplatformConfigurationData data);
	}
}
