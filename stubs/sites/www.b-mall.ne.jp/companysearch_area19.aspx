<tr id="ctl04_TodouhukenRow"><td><strong>ŽR—œŒ§</strong><ul></ul></td></tr>
