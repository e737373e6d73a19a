<tr id="ctl04_TodouhukenRow"><td><strong>ŠâŽèŒ§</strong><ul></ul></td></tr>
