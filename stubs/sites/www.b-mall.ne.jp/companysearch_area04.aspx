<tr id="ctl04_TodouhukenRow"><td><strong>‹{éŒ§</strong><ul></ul></td></tr>
