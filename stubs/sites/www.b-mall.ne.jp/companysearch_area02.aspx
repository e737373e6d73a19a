<tr id="ctl04_TodouhukenRow"><td><strong>ÂXŒ§</strong><ul></ul></td></tr>
